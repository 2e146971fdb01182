/*
 * Holds the sign-in entries and answers whether any of them still awaits signing, meaning its
 * state is 0.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.SignIn;

namespace PrideLor.Client.Logic.Signin
{
    public static class SigninData
    {
        public static List<SigninParam> m_SigninParamList = new List<SigninParam>();

        /// <summary>
        /// Null entries are skipped; an empty list gives false.
        /// </summary>
        public static bool NeedToSign()
        {
            foreach (SigninParam param in m_SigninParamList)
            {
                if (param != null && param.m_SigninState == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static void ClearSigninCache()
        {
            m_SigninParamList.Clear();
        }
    }
}
