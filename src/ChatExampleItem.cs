/*
 * Pairs a chat rule with a selection callback and shows it as one toggle in a list; pressing the
 * item passes the rule's id, converted to int, back to the owner.
 */
using UnityEngine;
using UnityEngine.UI;

public struct ChatExampleItemData
{
    public ChatRuleInfo cri;
    public Callback<int> selectmethod;

    public ChatExampleItemData(ChatRuleInfo cri, Callback<int> selectmethod)
    {
        this.cri = cri;
        this.selectmethod = selectmethod;
    }
}
public class ChatExampleItem : ObjectCache, IPanelItem
{
    public Text contentTx;
    public Image selectBg;
    public Toggle tog;
    
    private ChatRuleInfo cri;
    private Callback<int> selectmethod;

    public override void objEnable()
    {
        base.objEnable();
        // Pooled items are reset to unit scale each time they are taken from the cache.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        ChatExampleItemData ceit = (ChatExampleItemData)value;
        cri = ceit.cri;
        selectmethod = ceit.selectmethod;
        contentTx.text = Localization.Get(cri.chatRuleLangKey, false);

        // Joining the parent ToggleGroup keeps only one rule toggled on at a time.
        tog.group = this.gameObject.GetComponentInParent<ToggleGroup>();
    }

    public void SelectItem()
    {
        Select();
    }

    public void Select()
    {
        selectmethod(HelperUtils.hlpObjectToInt(cri.chatRuleId));
    }

}
