/**
 * JobboardItemInterface.cs
 * Jobboard Item事件处理接口
 * 接口函数为事件模式函数，用于操作JobboardItem。
 */
 
 interface JobItemInterface
{
    /**
     * 设置Jobboard Item的图片为条件不足时的图片
     */
    void setNotEnough(bool notEnough);
}
