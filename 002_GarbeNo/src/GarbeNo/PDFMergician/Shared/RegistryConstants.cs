/*
 * Holds registry key paths as constants, one public and one internal; the empty public constructor
 * creates instances that carry no state.
 */
namespace GarbeNo.PDFMergician.Shared
{
    public sealed class RegistryConstants
    {
        #region constants
        
        public const string PDFMERGICIAN = @"Software\TallComponents\PDFMergician\1.0";
        internal const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDFMergicianExpress_v2_is1";
        #endregion

        #region constructor

        public RegistryConstants()
        {

        }

        #endregion
    }    
}
