namespace SkinControl
{
    //控件状态
    public enum SkinControlState
    {
        Normal,//【正常】鼠标不在控件区域内
        Highlight,//【高亮】鼠标移动到控件区域内
        Down,//【按下】鼠标在控件区域内按下左键
        Focus,//【焦点】鼠标点击空间使其获得到焦点
        /// <summary>
        /// Disabled outranks every other state, and TextChang outranks Highlight and Down.
        /// </summary>
        Disabled,//【禁用】控件处于禁用状态，该状态优先级大于其它状态
        TextChang//【文字变化】控件文字变化时，该状态优先级大于高亮和按下
    };
}
