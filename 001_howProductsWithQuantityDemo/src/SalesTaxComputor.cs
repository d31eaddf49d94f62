/*
 * Parses a price string, multiplies it by 1.0675 and formats the result as currency; "10" becomes
 * 10.675 before rounding.
 */
using System;

namespace howProductsWithQuantityDemo
{
    public class SalesTaxComputor
    {
        public string ComputeShippingCost(string price)
        {
            float fltPrice = Convert.ToSingle(price);
            fltPrice = fltPrice * 1.0675f;
            return String.Format("{0:c}", fltPrice);
        }
    }
}
