/*
 * Holds the settings for a price edit: the operation, the unit and the amount.
 */
using Melrorix.Language;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAdvancePrice
    {
        public PriceOperation Operation { get; set; }
        public PriceUnit Unit { get; set; }
        public double Value { get; set; }

        public MAdvancePrice() { }
        /// <summary>
        /// Only Keywords gets preset values. Any other material type keeps the enum defaults and a
        /// Value of 0. Because Value is NaN here, it compares unequal even to itself, so checks
        /// must use double.IsNaN.
        /// </summary>
        public MAdvancePrice(AdvancedEditMaterialType materialType)
            : this()
        {
            switch (materialType)
            {
                case AdvancedEditMaterialType.Keywords:
                    Operation = PriceOperation.SetTo;
                    Unit = PriceUnit.Yuan;
                    Value = double.NaN;
                    break;
            }
        }
    }
}
