/*
 * Groups StatusCode values as int arrays; CancelStatusCodes returns a new two-element array on
 * every read.
 */
namespace BusinessObjects
{
    public static class StatusCodesGroups
    {
        public static int[] CancelStatusCodes
        {
            get
            {
                return new[] { (int)StatusCode.AFTER_CHARGE_RETURN_ERROR, (int)StatusCode.PAY_CANCELLED_OK };
            }
        }
    }
}
