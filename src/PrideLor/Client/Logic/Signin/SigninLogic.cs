/*
 * Sign-in logic object built on BaseLogic with a network message observer; CreateLogic only calls
 * the constructor.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Signin
{
    public class SigninLogic : BaseLogic
    {
        public SigninLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static SigninLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new SigninLogic(netObserver);
        }
    }
}
