using PrideLor.Client.Network;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// 业务逻辑单元基类
    /// 1完成在网络通信类中的消息映射关系处理
    /// 2完成消息处理方法
    /// </summary>
    public class BaseLogic
    {
        /// <summary>
        /// 消息观察者
        /// </summary>
        private NetMsgObserver mNetObserver;
        /// <summary>
        /// Every handler a subclass adds goes through this observer. UnRegistNetMessage clears
        /// processors on it through ClearNetMsgProcessor rather than removing them one by one.
        /// </summary>
        public BaseLogic(NetMsgObserver netObserver)
        {
            //初始化自己的消息观察者
            mNetObserver = netObserver;
        }
        /// <summary>
        /// 获取对应的消息观察者
        /// </summary>
        protected NetMsgObserver NetObserver
        {
            get { return mNetObserver; }
        }

        /// <summary>
        /// 在该模块增加相应的消息映射关系类
        /// 并将其添加到业务逻辑单元的消息处理列表
        /// </summary>
        virtual public void RegistNetMessage()
        {
        }

        /// <summary>
        /// 卸载模块的同时remove该模块的消息处理器
        /// </summary>
        virtual public void UnRegistNetMessage()
        {
            //移除对应的消息处理器
            mNetObserver.ClearNetMsgProcessor();
        }
    }

}
