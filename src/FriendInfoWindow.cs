/*
 * Window whose open step sets all eight fight statistic labels, overall and weekly, to "0". The
 * name, signature, level and image fields are not written here. close disregards its argument,
 * switches to the ZOOM tween and closes with the tween playing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class FriendInfoWindow : Window {

	public Text userNameLabel;
	public Text signatureLabel;
	public Text userLvLabel;
	public Image OnlineStateImg;
	public Image rankImg;
	public Image CityImg;


	public Text FightTotalLabel;
	public Text FightKillLabel;
	public Text FightAssistsLabel;
	public Text FightDestoryLabel;
	public Text FightTotalWeekLabel;
	public Text FightKillWeekLabel;
	public Text FightAssistsWeekLabel;
	public Text FightDestoryWeekLabel;

	public override void open(IDictionary windowParams) {
		base.open(windowParams);
		uiwUpdateInfo();
	}

	public override void close(bool playTween) {
		WindowTween = TweenType.ZOOM;
		base.close(true);
	}

	private void uiwUpdateInfo() {
		FightTotalLabel.text = "0";
		FightKillLabel.text = "0";
		FightAssistsLabel.text = "0";
		FightDestoryLabel.text = "0";
		FightTotalWeekLabel.text = "0";
		FightKillWeekLabel.text = "0";
		FightAssistsWeekLabel.text = "0";
		FightDestoryWeekLabel.text = "0";
	}
}
