/*
 * Holds the state one capture produces: texture, file name, folder, the UI to show next and the
 * share fields. It also declares the callback type that hands that state to listeners and the
 * orientation enum. Subclasses fill these fields and may override GetOrientation, which here
 * always reports LeftHorizontal.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.DataFel;

namespace PrideLor.Client
{
    namespace Logic
    {
        namespace Capture
        {
            public class CaptureDataBase
            {
                /// <summary>
                /// Start and end callbacks receive the capture object itself, so they read the
                /// results from its public fields rather than from arguments.
                /// </summary>
                public delegate void CaptureCallback(CaptureDataBase data);

                public enum TextureOrientation : byte
                {
                    LeftHorizontal,
                    RightHorizontal,
                    UpVertical,
                    DownVertical
                }

                public CaptureDataBase()
                {

                }
                //图片数据
                public Texture2D m_Texture;
                //当前图片保存路径
                public string m_AbsoluteParentPath;
                //图片名称
                public string m_FileName;
                //界面接下来要显示
                public UIFlag m_NextShowUI;


                //拍照运行标记
                protected bool m_bInProc = false;

                //开始拍照时接口  
                protected CaptureCallback m_StartCallback;

                //拍照完毕接口  
                protected CaptureCallback m_EndCallback;


                public string m_ShareContent;
                public ShareUIFlag m_ShareUI;


                public virtual TextureOrientation GetOrientation()
                {
                    return TextureOrientation.LeftHorizontal;
                }

                /// <summary>
                /// Does nothing while a capture is running. The file name is cleared only when a
                /// texture existed to destroy, and the field is nulled before Destroy.
                /// </summary>
                public void ReleaseImage()
                {
                    if (!m_bInProc)
                    {
                        Texture2D texture = m_Texture;
                        if (texture != null)
                        {
                            m_FileName = string.Empty;
                            m_Texture = null;
                            Object.Destroy(texture);
                        }
                    }
                }

                /// <summary>
                /// Unlike ReleaseImage, this ignores m_bInProc and leaves m_FileName as it is.
                /// </summary>
                public void DestroyImage()
                {
                    Texture2D texture = m_Texture;
                    if (texture != null)
                    {
                        m_Texture = null;
                        Object.Destroy(texture);
                    }
                }
            }
        }
    }
}
