using System;

namespace SkinControl.SkinControl.SkinControls.SkinTreeView
{
    /// <summary>
    /// 子菜单点击释放委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SkinControlChildItemOnClick(object sender, EventArgs e);
}
