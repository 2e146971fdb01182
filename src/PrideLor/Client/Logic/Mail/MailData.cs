/*
 * Mail data entry point; ClearMailCache has an empty body.
 */
namespace PrideLor.Client.Logic.Mail
{
    public static class MailData
    {
        public static void ClearMailCache()
        {
        }
    }
}
