namespace SkinControl
{
    //鼠标活动
    public enum MouseOperate
    {
        /// <summary>
        /// Members are implicitly numbered from zero in this declared order.
        /// </summary>
        Move,//伸缩
        Down,//下落
        Up,//上抬
        Leave//离开
    }
}
