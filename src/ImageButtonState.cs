namespace SkinControl
{
    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum ImageButtonState
    {
        /// <summary>
        /// Values are explicit, so renumbering changes any stored or compared state.
        /// </summary>
        ONMOUSENORMAL = 0,  //正常
        ONMOUSEOVER = 1,    //指针处于控件上
        ONMOUSEDOWN = 2,    //指针按下控件
        ONMOUSUERLEAVE = 3, //指针离开控件
        ONMOUSEUP = 4,      //指针鼠标键弹起
    }
}
