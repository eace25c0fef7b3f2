namespace Garvifen.BusinessObjects.Enums
{
    public static class Converter
    {
        /// <summary>
        /// Only Fop2 is recognised. Every other id, including unknown ones, maps to the default
        /// type.
        /// </summary>
        public static DealerType ConvertToDealerType(this int dealerTypeId)
        {
            switch (dealerTypeId)
            {
                case ((int) DealerType.Fop2):
                    return DealerType.Fop2;
                default:
                    return DealerType.Deafult;
            }
        }
    }
}
