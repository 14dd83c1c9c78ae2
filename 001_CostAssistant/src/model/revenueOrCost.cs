namespace costassistant.model
{
   public enum revenueOrCost
    {
        收入,
        支付               
    }
}
