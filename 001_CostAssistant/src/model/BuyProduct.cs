/*
 * Plain data holder: a bool isBuy plus createTime and limitTime DateTime values.
 */
using System;

namespace CostAssistant.model
{
   public class BuyProduct
    {
       public bool isBuy { get; set; }//是否购买

       public DateTime createTime { get; set; }//创建时间

       public DateTime limitTime { get; set; }//到期时间
    }
}
