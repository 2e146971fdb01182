/*
 * Function key strings for message boxes; each constant's value equals its own name.
 */
namespace PrideLor.Client.Logic.MsgBox
{
    public static class MsgBoxConst
    {
        public const string Function_MailVipReissue = "Function_MailVipReissue";
        public const string Function_LanternVit = "Function_LanternVit";
    }
}
