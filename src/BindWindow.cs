/*
 * A confirmation window for account binding: each button only records a choice in operateId_ and
 * plays the hide animation. CloseWindow then closes the window and sends the bind request for the
 * recorded choice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class BindWindow : Window {

	public Animator AnimatorObj;
	
	private int operateId_ = 0;
	private string accNickName_ = string.Empty;
	private string accId_ = string.Empty;
	public BindWindow()
	{
	}

	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		// Reset on every open so that an earlier choice never carries over.
		operateId_ = 0;
		AnimatorObj.Play ("InformWindowOut");
	}
	public override void close(bool playTween)
	{			
		base.close (false);
	}
	public void OnBind()
	{
		
		if (Account.instance.isAccPlatformLogin ())
		{
			// Binding is requested only when a platform login exists; otherwise the window just
			// hides.
			operateId_ = 1;
		}
		closeWindowTween ();
	}
	public void OnReStore()
	{
		closeWindowTween ();
	}
	public void OnCancel()
	{		
		closeWindowTween ();
	}
	public void closeWindowTween()
	{
		AnimatorObj.Play ("InformWindowHid");
	}
	public void CloseWindow()
	{
		HelperUtils.hlpPlyButtonSound ();

		UIManager.UIMCloseWindow (windowName, true);
		
		// Zero, left by Restore, Cancel or a bind without a platform login, sends nothing.
		switch(operateId_)
		{
		case 1:
			Player.instance.socHandle.socBindFaceBookRequest(Account.instance.accGetPlatformId(), string.Empty, "gamecenter", string.Empty, string.Empty);
			break;
		case 2:
			Player.instance.socHandle.socBindFaceBookRequest(Account.instance.accGetPlatformId(), string.Empty, "gamecenter", string.Empty, LoginCaster.localLoginInfo.passwd);
			break;
		}
	}

}
