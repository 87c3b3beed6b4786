using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Converts between MaterialType and the style type number that the MaterialStyle table and
    /// the API carry; MaterialType's values are those numbers.
    /// </summary>
    public static class MaterialTypeConverter
    {
        public static int ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType materialType)
        {
            return (int)materialType;
        }

        public static MaterialType ConvertMaterialStyleTypeIntToMaterialType(int materialStyleType)
        {
            return (MaterialType)materialStyleType;
        }
    }
}
