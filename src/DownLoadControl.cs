/*
 * Runs the resource-config update at startup. The single persistent instance copies bundled
 * configs into the writable client folder, parses them, then downloads the server's version
 * config. When that arrives it checks versions, and if any config needs updating it asks the
 * player before LoadResVersion. LoadResVersion queues downloads for stale configs and reads
 * current ones from the local server folder. m_listDownLoadConfig holds the configs still pending,
 * and HasParseServerConfig is set when it empties. StartDownloadConfig needs the instance that
 * InitDownLoadControl creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Loader;

public class DownLoadControl : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // This static reference is cleared in OnDestroy, and the static entry points check it
        // before use.
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }

    private static DownLoadControl mInstance = null;

    public static DownLoadControl downLoadControl
    {
        get
        {
            return mInstance;
        }
    }

    public static void InitDownLoadControl()
    {
        GameObject gameObj = new GameObject();
        if (null != gameObj)
        {
            gameObj.name = "DownLoadControl";
            // AddComponent runs the component's Awake, which registers the instance and makes its
            // object persistent.
            gameObj.AddComponent<DownLoadControl>();
        }
        else
        {
            Debug.LogError("InitDownLoadControl faild. GameObjet can not be null.");
        }
    }

    public void CallBack_NetowrkType(string strType)
    {
        // strType must parse as an integer, or Convert.ToInt32 throws; the number is cast directly
        // to NetworkType.
        CommonValue.NetWorkType = (NetworkType)Convert.ToInt32(strType);
        WWWDownLoader.IgnoreDownLoad = false;

        // Check if show tips.
        if (PlayerSetting.AutoDownLoadNetWorkSetting == 0)
        {
            WWWDownLoader.IsShowTipsBox = CommonValue.NetWorkType != NetworkType._Wifi;
        }
        else
        {
            WWWDownLoader.IsShowTipsBox = false;
        }
    }
    #region Load Config

    public static void StartDownloadConfig()
    {
        if (mInstance != null)
        {
            mInstance.LoadConfigVersion();
        }
        else
        {
            Debug.Log("DownLoadControl StartDownloadConfig,mInstance can not be null.");
        }
    }

    private void LoadConfigVersion()
    {
        // When downloading is off, nothing else happens, so HasParseClientConfig stays false and
        // no version download starts.
        if (!SystemSetting.IsWWWDownLoadOpen)
        {
            return;
        }

        // Both folders are created before any copy, so File.Copy has a target directory.
        if (!Directory.Exists(CommonValue.ClientVerDir))
        {
            Directory.CreateDirectory(CommonValue.ClientVerDir);
        }
        if (!Directory.Exists(CommonValue.ServerVerDir))
        {
            Directory.CreateDirectory(CommonValue.ServerVerDir);
        }

        // Copy cfg file.
        string strInCfgPath = CommonValue.InClientVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION;
        string strExCfgPath = CommonValue.ClientVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION;
        // The bundled copy seeds the external file only once, so an existing external file is
        // never replaced.
        if (File.Exists(strInCfgPath) && !File.Exists(strExCfgPath))
        {
            File.Copy(strInCfgPath, strExCfgPath);
        }

        // Parse client version.
        if (File.Exists(strExCfgPath))
        {
            WWWDownLoaderConfig.ParseClientResourcesConfig(CommonValue.ClientVerDir, CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION);
        }

        // Copy cfg file.
        for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; ++i)
        {
            string strFileName = CommonDef.SD_ASSETBUNDLE_CONFIGS[i];

            strInCfgPath = CommonValue.InClientVerDir + strFileName;
            strExCfgPath = CommonValue.ClientVerDir + strFileName;
            if (File.Exists(strInCfgPath) && !File.Exists(strExCfgPath))
            {
                File.Copy(strInCfgPath, strExCfgPath);
            }

            // Parse client res
            if (File.Exists(strExCfgPath))
            {
                WWWDownLoaderConfig.ParseClientResourcesConfig(CommonValue.ClientVerDir, strFileName);
            }
        }

        // Set only after every client config is parsed. Both later CheckResVersion calls run only
        // when this is true.
        WWWDownLoaderConfig.HasParseClientConfig = true;

        // Check version.
        WWWDownLoader.InsertDownLoadImmediate(CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION, CommonValue.NetVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION,
            DownLoadAssetType.ConfigVersion, DownloadConfigVersionFinish, null);
    }

    private void LoadResVersion()
    {
        // mListDownLoadConfig
        for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; ++i)
        {
            // Every name is added before any download is queued or local file read, so the pending
            // count cannot reach zero early.
            m_listDownLoadConfig.Add(CommonDef.SD_ASSETBUNDLE_CONFIGS[i]);
        }

        string strInCfgPath = null, strExCfgPath = null;
        for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; ++i)
        {
            string strFileName = CommonDef.SD_ASSETBUNDLE_CONFIGS[i];

            // Stale configs are queued behind running downloads. Up-to-date ones are read from
            // disk right away, possibly before those downloads finish.
            if (WWWDownLoaderConfig.CheckResNeedUpdate(strFileName))
            {
                WWWDownLoader.InsertDownLoad(strFileName, CommonValue.NetVerDir + strFileName,
                    DownLoadAssetType.AssetConfig, DownloadConfigFinish, null, DownLoadOrderType.AfterRunning);
            }
            else
            {
                // Load local.
                strInCfgPath = CommonValue.InServerVerDir + strFileName;
                strExCfgPath = CommonValue.ServerVerDir + strFileName;
                if (File.Exists(strInCfgPath) && !File.Exists(strExCfgPath))
                {
                    File.Copy(strInCfgPath, strExCfgPath);
                }

                if (File.Exists(strExCfgPath))
                {
                    using (StreamReader sr = new StreamReader(strExCfgPath, CommonFunc.GetCharsetEncoding()))
                    {
                        // The parse removes this name from the pending list.
                        ParseServerResourcesConfig(strFileName, sr.ReadToEnd());
                        sr.Close();
                        sr.Dispose();
                    }
                }
                else
                {
                    // With no local file, the name stays pending, so this pass alone never sets
                    // HasParseServerConfig.
                    Debug.Log("DownLoadControl LoadResVersion, Config is null. " + strExCfgPath);
                }
            }
        }
    }

    private void DownloadConfigVersionFinish(object assetPack)
    {
        DownLoadPack downLoadPack = assetPack as DownLoadPack;
        if (downLoadPack != null)
        {
            string strData = downLoadPack.AssetText;
            // The callback registration is removed before the data is parsed.
            WWWDownLoader.RemoveDownLoad(downLoadPack.AssetInfo.m_strName, DownloadConfigVersionFinish);

            // Empty text ends the chain here: no version check, no prompt, and LoadResVersion
            // never runs.
            if (!string.IsNullOrEmpty(strData))
            {
                WWWDownLoaderConfig.ParseServerResourcesConfig(downLoadPack.AssetInfo.m_strName, strData);

                if (WWWDownLoaderConfig.HasParseClientConfig)
                {
                    WWWDownLoaderConfig.CheckResVersion();
                }

                // check if show tips.
                bool isShowTips = false;
                // The loop stops at the first config that needs an update; one is enough to
                // prompt.
                for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; ++i)
                {
                    string strFileName = CommonDef.SD_ASSETBUNDLE_CONFIGS[i];
                    if (WWWDownLoaderConfig.CheckResNeedUpdate(strFileName))
                    {
                        isShowTips = true;
                        break;
                    }
                }

                if (isShowTips)
                {
                    // LoadResVersion waits for the player. GameExitControl stores the same
                    // callback for cancel, so dismissing the box also continues the update.
                    GameExitControl.ShowYesBox(GameExitBoxType.NetUpdate, LoadResVersion);
                }
                else
                {
                    LoadResVersion();
                }
            }
            else
            {
                Debug.Log("DownLoadControl DownloadConfigVersionFinish, Config is null. " + downLoadPack.AssetInfo.m_strName);
            }
        }
        else
        {
            Debug.LogError("DownloadConfigVersionFinish error, nothing to do.");
        }
    }

    private void DownloadConfigFinish(object assetPack)
    {
        DownLoadPack downLoadPack = assetPack as DownLoadPack;
        if (downLoadPack != null)
        {
            string strData = downLoadPack.AssetText;

            WWWDownLoader.RemoveDownLoad(downLoadPack.AssetInfo.m_strName, DownloadConfigFinish);
            // This is called even for empty text, so a failed download still counts as handled in
            // the pending list.
            ParseServerResourcesConfig(downLoadPack.AssetInfo.m_strName, strData);
        }
        else
        {
            Debug.LogError("DownloadConfigFinish error, nothing to do.");
        }
    }

    private void ParseServerResourcesConfig(string strKey, string strData)
    {
        if (m_listDownLoadConfig.Contains(strKey))
        {
            m_listDownLoadConfig.Remove(strKey);
        }
        else
        {
            // An unknown key is only logged; its data is still parsed below.
            Debug.Log("There is no config");
        }

        if (!string.IsNullOrEmpty(strData))
        {
            WWWDownLoaderConfig.ParseServerResourcesConfig(strKey, strData);
        }
        else
        {
            Debug.Log("DownLoadControl DownloadConfigFinish, Config is null: " + strKey);
        }

        // Example with three configs: whichever of the three calls comes last, from a download or
        // a local read, empties the list. That call runs CheckResVersion if client configs were
        // parsed, then sets HasParseServerConfig.
        if (m_listDownLoadConfig.Count == 0)
        {
            if (WWWDownLoaderConfig.HasParseClientConfig)
            {
                WWWDownLoaderConfig.CheckResVersion();
            }
            WWWDownLoaderConfig.HasParseServerConfig = true;
        }
    }

    /// <summary>
    /// Names of configs whose server data has not been handled yet, filled in LoadResVersion.
    /// </summary>
    private List<string> m_listDownLoadConfig = new List<string>();
    #endregion
}
