namespace costassistant.model
{
    /// <summary>
    /// YesorNo 枚举
    /// </summary>
   public enum YesorNo
    {
       否,
       是
   }
}
