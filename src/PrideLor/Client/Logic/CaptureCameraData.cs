/*
 * Renders a list of cameras off-screen into one texture and turns the result to one of four
 * orientations. CaptureCamera first renders a throwaway empty camera, then sorts the cameras by
 * ascending depth. It renders each camera into one shared temporary render texture, copies that
 * into a Texture2D and frees the render texture. It then builds m_Texture from the copy according
 * to the orientation and sets the file name and folder for saving. The method returns this object,
 * or null when the camera list is null; ReleaseTexture destroys the result.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Logic
{
    namespace Capture
    {
        public class CaptureCameraData : CaptureDataBase
        {

            /// <summary>
            /// Set at the start of every CaptureCamera call, including one that returns null, and
            /// reported back by GetOrientation.
            /// </summary>
            private TextureOrientation m_Orientation;

            public override TextureOrientation GetOrientation()
            {
                return m_Orientation;
            }

            public void ReleaseTexture()
            {
                if (m_Texture != null)
                {
                    Texture2D texture = m_Texture;
                    m_Texture = null;
                    UnityEngine.Object.Destroy(texture);
                }
            }

            /// <summary>
            /// Wraps the single camera in a fresh list, so no caller list is reordered; the list
            /// overload below fills in RGB24 as the format.
            /// </summary>
            public CaptureCameraData CaptureCamera(Camera cam, int width, int height, TextureOrientation orientation)
            {
                List<Camera> cams = new List<Camera>();
                cams.Add(cam);
                return CaptureCamera(cams, width, height, orientation);
            }

            public CaptureCameraData CaptureCamera(List<Camera> cams, int width, int height, TextureOrientation orientation)
            {
                return CaptureCamera(cams, width, height, orientation, TextureFormat.RGB24);
            }

            public CaptureCameraData CaptureCamera(List<Camera> cams, int width, int height, TextureOrientation orientation, TextureFormat format)
            {
                m_Orientation = orientation;
                if (cams == null)
                {
                    Debug.LogWarning("Capture camera can not be null.Please check it.");
                    return null;
                }

                RenderEmptyCamera();

                // Sorts the caller's list in place and returns the same list, so the caller sees
                // the new order afterwards.
                cams = SortCameraByDepth(cams);

                RenderTexture rt = RenderTexture.GetTemporary(width, height, 24);

                // ReadPixels below copies from RenderTexture.active, so rt must stay active until
                // that copy is done.
                RenderTexture.active = rt;
                int count = cams.Count;
                // Cameras render in ascending depth into the same texture, so a later camera draws
                // over what earlier ones left, subject to its own clear flags.
                for (int i = 0; i < count; i++)
                {
                    Camera cam = cams[i];
                    cam.targetTexture = rt;
                    cam.Render();
                }
                //create texture and read cam rendertextureda pixels
                Texture2D tex = new Texture2D(width, height, format, false);
                tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
                ///Deactive rendertexture and each cam's rendertexture
                for (int i = 0; i < count; i++)
                {
                    Camera cam = cams[i];
                    // targetTexture is reset on every camera before rt returns to the pool, so
                    // none of them keeps rendering into a released texture.
                    cam.targetTexture = null;
                }
                RenderTexture.active = null;
                ///Release rendertexture
                rt.Release();
                RenderTexture.ReleaseTemporary(rt);
                ///resize texture to normal
                if (orientation == TextureOrientation.LeftHorizontal)
                {
                    m_Texture = tex;
                    m_Texture.Apply();
                }
                else if (orientation == TextureOrientation.RightHorizontal)
                {
                    // RightHorizontal turns the image half a turn: source (x, y) lands at
                    // (width-1-x, height-1-y). With width 4 and height 2, (0, 0) goes to (3, 1).
                    m_Texture = new Texture2D(width, height, format, false);
                    for (int pixelpos_x = 0; pixelpos_x < width; pixelpos_x++)
                    {
                        for (int pixelpos_y = 0; pixelpos_y < height; pixelpos_y++)
                        {
                            m_Texture.SetPixel(width - pixelpos_x - 1, height - pixelpos_y - 1, tex.GetPixel(pixelpos_x, pixelpos_y));
                        }
                    }
                    m_Texture.Apply();
                    Object.Destroy(tex);
                }
                else if (orientation == TextureOrientation.UpVertical)
                {
                    ///the width and height of rt is vertical.So we need init texture2d width and height vertical,
                    m_Texture = new Texture2D(height, width, format, false);
                    //we just need change the x coordinate.y coordinate not change.
                    for (int pixelpos_x = 0; pixelpos_x < width; pixelpos_x++)
                    {
                        // Each source column x becomes destination row width-1-x, with source y
                        // becoming destination x. With width 4 and height 2, column 0 fills row 3
                        // of the 2-wide, 4-tall result.
                        m_Texture.SetPixels(0, width - pixelpos_x - 1, height, 1, tex.GetPixels(pixelpos_x, 0, 1, height));
                    }
                    m_Texture.Apply();
                    Object.Destroy(tex);

                }
                else if (orientation == TextureOrientation.DownVertical)
                {
                    ///the width and height of rt is vertical.So we need init texture2d width and height vertical,
                    m_Texture = new Texture2D(height, width, format, false);
                    //we change the coordinates of two directions.
                    for (int pixelpos_x = 0; pixelpos_x < width; pixelpos_x++)
                    {
                        for (int pixelpos_y = 0; pixelpos_y < height; pixelpos_y++)
                        {

                            // DownVertical maps source (x, y) to (height-1-y, x). With width 4 and
                            // height 2, (0, 0) lands at (1, 0) and (3, 1) lands at (0, 3).
                            m_Texture.SetPixel(height - pixelpos_y - 1, pixelpos_x, tex.GetPixel(pixelpos_x, pixelpos_y));
                        }
                    }
                    m_Texture.Apply();
                    Object.Destroy(tex);
                }
                else
                {
                    // No texture is built on this path, so m_Texture keeps whatever it held before
                    // the call.
                    Debug.LogError("Capture camera texture failed.Unknown TextureOrientation=" + orientation);
                }

                // Timestamped to the second, so two captures within one second get the same name.
                m_FileName = "LWTS_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";
                m_AbsoluteParentPath = PrideLor.Client.Common.CommonValue.CaptureAbsoluteDir;
                return this;

            }

            /// <summary>
            /// Exchange sort by ascending depth that swaps entries inside the list it is given.
            /// Equal depths are never swapped, and a null list is returned as null.
            /// </summary>
            static private List<Camera> SortCameraByDepth(List<Camera> cams)
            {
                if (cams != null)
                {
                    int camCount = cams.Count;
                    Camera temp = null;
                    for (int i = 0; i < camCount; i++)
                    {
                        for (int j = i + 1; j < camCount; j++)
                        {
                            if (cams[i].depth > cams[j].depth)
                            {
                                temp = cams[i];
                                cams[i] = cams[j];
                                cams[j] = temp;
                            }
                        }
                    }
                }
                return cams;
            }

            /// <summary>
            /// Renders one frame from a temporary camera into a screen-sized temporary render
            /// texture. The camera clears to the skybox with a transparent background, culls every
            /// layer and has depth -100. The method then releases the texture and queues the camera
            /// object for destruction, which Object.Destroy carries out only after the current
            /// update.
            /// </summary>
            static private void RenderEmptyCamera()
            {
                GameObject obj = new GameObject();
                obj.name = "EmptyCamera";
                Camera cam = obj.AddComponent<Camera>();
                cam.clearFlags = CameraClearFlags.Skybox;
                ///背景颜色为透明色
                cam.backgroundColor = new Color(0, 0, 0, 0);
                ///culling mask Nothing
                cam.cullingMask = 0;
                cam.depth = -100;

                RenderTexture rt = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
                RenderTexture.active = rt;
                cam.targetTexture = rt;
                cam.Render();
                cam.targetTexture = null;
                RenderTexture.active = null;
                /// Release rendertexture
                rt.Release();
                RenderTexture.ReleaseTemporary(rt);
                UnityEngine.Object.Destroy(obj);
            }
        }
    }
}
