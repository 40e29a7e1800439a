using Host;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class TutorialTests
{
    readonly ITestOutputHelper output;
    public TutorialTests(ITestOutputHelper output) { this.output = output; }

    [Fact]
    public void Explore()
    {
        using (GameStart game = GameStart.Begin("--guide", "3"))
        {
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(3f);
            output.WriteLine(game.Screen());
            game.Click("UIRoot/Canvas/WT_WINDOW/TutorialWindow");
            game.Click("UIRoot/Canvas/WT_WINDOW/TutorialWindow");
            GameObject bb = GameObject.Find("UIRoot/Canvas/WT_PANEL/GaragePanel").GetComponent<GaragePanel>().battleBtnTrans.gameObject;
            var nl = (System.Collections.Generic.List<GameObject>)typeof(TurManger).GetField("noticeList", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(TurManger.instance);
            output.WriteLine("notices " + nl.Count + " mask " + TurManger.instance.maskCanvas.activeSelf + " turing " + TurManger.instance.isTuring + " model " + TurManger.instance.modelID);
            foreach (var n in nl) output.WriteLine(" n " + (n == null ? "null" : n.name + " parent " + n.transform.parent));
            output.WriteLine("bb " + bb.GetInstanceID() + " t " + bb.transform.GetInstanceID() + bb.name + " active " + bb.activeInHierarchy + " children " + bb.transform.childCount + " path " + bb.transform.parent.name + " pp " + bb.transform.parent.parent.name + " nparent null " + (nl[0].transform.parent == null) + " active " + nl[0].activeSelf);
            output.WriteLine(game.Screen());
            GameObject c = GameObject.Instantiate(TurManger.instance.turNotice);
            output.WriteLine("asset parent " + (TurManger.instance.turNotice.transform.parent == null) + " same " + (c.transform == c.GetComponent<RectTransform>()));
            c.transform.SetParent(bb.transform);
            output.WriteLine("c parent null " + (c.transform.parent == null));
        }
    }
}
