/*
 * Declares a callback type taking a code string and its validation content.
 */
namespace ScanForOutbound_GetOff
{
    public delegate void NewestCheckWantedValidate(string strCode, Vo.NewestCheckWantedValidateContent newestCheckWantedValidateContent);
}
