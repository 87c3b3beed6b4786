/*
 * Holds a saved price-edit setting as an operation, a unit and a numeric value.
 */
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAdvancePrice
    {

        public PriceOperation Operation { get; set; }

        public PriceUnit Unit { get; set; }

        public double Value { get; set; }

        public MAdvancePrice() { }
        public MAdvancePrice(MelrorixEnum.AdvancedEditMaterialType materialType)
            : this()
        {
            // Only Keyword gets defaults (set to, in yuan, Value NaN rather than 0); any other
            // material type keeps the enum defaults and 0.
            switch (materialType)
            {
                case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                    Operation = PriceOperation.SetTo;
                    Unit = PriceUnit.Yuan;
                    Value = double.NaN;
                    break;
            }
        }
    }
}
