/*
 * Stand-in for the licensing library VTSafety.Security.LicenseKey, which is outside this code.
 * It always refuses: IsLicensedProduct answers NotALicensedProduct, and nothing here makes or
 * accepts a key. LicenseOk and isLicensed are one value, the answer the library gives for a
 * licensed product.
 */
namespace VTSafety.Security.LicenseKey
{
    public enum LicenseValues { NotALicensedProduct, LicenseOk, isLicensed = LicenseOk }

    public class KeyVerifier
    {
        public LicenseValues IsLicensedProduct()
        {
            return LicenseValues.NotALicensedProduct;
        }
    }
}
