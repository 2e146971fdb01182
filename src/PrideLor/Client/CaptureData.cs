/*
 * Captures the full screen into a texture through one shared instance. The static CaptureImage
 * starts the ToCapture coroutine unless a capture is already running. ToCapture calls the start
 * callback, waits a frame, builds the file name and paths, and waits for the end of the frame. It
 * then reads the screen into m_Texture, broadcasts the flash message and calls the end callback.
 * Both callbacks receive that same shared object, so they read the texture, file name and paths
 * from its fields; ReleaseImageAll drops those results again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor;
using PrideLor.DataFel;
using PrideLor.Client.Common.Messengers;

namespace PrideLor.Client
{
    namespace Logic
    {
		namespace Capture
        {
            public class CaptureData : CaptureDataBase
            {

                /// <summary>
                /// Created lazily on first access through capturedata and never replaced, so every
                /// capture reuses the same fields and callers see results overwrite each other.
                /// </summary>
                static private CaptureData s_CaptureData = null;
                static private CaptureData capturedata
                {
                    get
                    {
                        if (s_CaptureData == null)
                        {
                            s_CaptureData = new CaptureData();
                        }
                        return s_CaptureData;
                    }
                }

                public byte[] m_Bytes;
                public string m_RelativePath;

                /// <summary>
                /// Clears the name and bytes and destroys the texture even while a capture is
                /// running, unlike ReleaseImage in the base class. The field is nulled before
                /// Destroy so it never refers to a destroyed texture.
                /// </summary>
                public void ReleaseImageAll()
                {
                    m_FileName = string.Empty;
                    m_Bytes = null;
                    Texture2D texture = m_Texture;
                    if (texture != null)
                    {
                        m_Texture = null;
                        Object.Destroy(texture);
                    }
                }

                /// <summary>
                /// A call made while m_bInProc is set is ignored entirely, including the callbacks
                /// and UI flag it passes.
                /// </summary>
                public static void CaptureImage(CaptureCallback startCb, CaptureCallback endCb, UIFlag nextToUI)
                {
                    if (!capturedata.m_bInProc)
                    {
                        capturedata.m_StartCallback = startCb;
                        capturedata.m_EndCallback = endCb;
                        capturedata.m_NextShowUI = nextToUI;
                        MainCoroutine.mainCoroutine.StartCoroutine(capturedata.ToCapture());
                    }

                }
                private IEnumerator ToCapture()
                {
                    //开始拍照运行回调  
                    if (m_StartCallback != null)
                    {
                        m_StartCallback(this);
                        // Each callback is dropped after one use, so every capture needs its
                        // callbacks passed in again.
                        m_StartCallback = null;
                    }
                    //暂停一帧,给画面隐藏延迟时间
                    yield return null;
                    m_bInProc = true;
                    // Names have one-second resolution, so two captures within the same second get
                    // the same file name.
                    m_FileName = "LWTS_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";
                    m_RelativePath = CommonValue.CaptureRelativeDir + m_FileName;
                    m_AbsoluteParentPath = CommonValue.CaptureAbsoluteDir;
                    //等待帧渲染完成后截屏
                    yield return new WaitForEndOfFrame();
                    // Screen-sized RGB24 texture with a mip chain; ReadPixels below passes true so
                    // the mips are rebuilt from the copied pixels.
                    m_Texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
                    //把当前屏幕的截图写到Texture2d中
                    m_Texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
                    //为当前的Texture2D应用更改即是调用Apply方法。
                    //默认情况下，在应用修改前看不到效果，要即刻查看修改后的效果，
                    //调用了Apply函数。该方法还可以指定是否重新计算mipmaps和是否允许从 GPU上删除纹理数据，默认情况下设置都是false，没有特别分析用途，都使用默认值即可。
                    m_Texture.Apply();
                    m_bInProc = false;
                    yield return null;
                    //触发闪光
                    Messenger.Broadcast("PHOTOCAPTURE_SHOW_EFFECT");
                    //拍照运行结束回调  
                    if (m_EndCallback != null)
                    {
                        m_EndCallback(this);
                        m_EndCallback = null;
                    }

                    //拍照完成返回 
                }
            }
        }
    } 
}
