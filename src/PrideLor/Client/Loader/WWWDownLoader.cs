/*
 * Downloads resources from a base url with Unity's WWW, keeping one task per name that every
 * requester of that name shares. A request either joins the wait queue or starts at once. Update
 * drains the queue one task at a time, but only while downloading is allowed, no prompt is waiting
 * for the player, and the kept bytes are under the memory limit. Finished downloads stay in
 * s_Tasks, with their bytes counted, until their last requester removes them; a failed download is
 * dropped so it can be tried again. InitWWWDownLoader must run first, because it creates the host
 * object whose Update and coroutines drive everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Fetches url + path through WWW; requests for one name share a download, kept until every requester removes it.
    /// </summary>
    public class WWWDownLoader : MonoBehaviour
    {
        /// <summary>
        /// One download shared by all requesters of a name. m_FinishCallbacks and m_FailCallbacks
        /// are parallel lists with one pair per request, so index i in both belongs to the same
        /// requester; RemoveDownLoad relies on that pairing.
        /// </summary>
        private class DownLoadTask
        {
            public DownLoadPack m_Pack;
            public List<Callback<object>> m_FinishCallbacks = new List<Callback<object>>();
            public List<Callback<object>> m_FailCallbacks = new List<Callback<object>>();
            public WWW m_WWW;
            /// <summary>
            /// m_bDone is set only on success. m_bStopped tells the DownLoad coroutine to quit
            /// without calling anyone back.
            /// </summary>
            public bool m_bDone;
            public bool m_bStopped;
        }

        // Queued downloads wait while this is set.
        public static bool IgnoreDownLoad = true;
        // The player is asked before the queue goes on, as on a paid network.
        public static bool IsShowTipsBox = false;

        private static WWWDownLoader s_Instance = null;
        private static string s_strUrl = string.Empty;
        /// <summary>
        /// s_nMemoryLimit is in bytes. s_nKeptBytes is the total size of finished downloads still
        /// held; Finish raises it and Drop lowers it.
        /// </summary>
        private static long s_nMemoryLimit;
        private static long s_nKeptBytes;
        /// <summary>
        /// True while the yes/no box is open, so Update starts nothing until the player answers.
        /// </summary>
        private static bool s_bAsking;
        /// <summary>
        /// The queued task that is currently downloading. Only one queued task runs at a time.
        /// Immediate downloads run beside it and are not tracked here.
        /// </summary>
        private static DownLoadTask s_Running;
        private static Dictionary<string, DownLoadTask> s_Tasks = new Dictionary<string, DownLoadTask>();
        private static List<DownLoadTask> s_Waiting = new List<DownLoadTask>();

        /// <summary>
        /// nMemorySize is in MB: queued downloads wait while the kept ones take that much.
        /// </summary>
        public static void InitWWWDownLoader(string strUrl, int nMemorySize)
        {
            s_strUrl = strUrl;
            // The cast to long comes before the multiplications, so large sizes do not overflow
            // int; for example, 64 gives 67108864 bytes. Until this runs, the limit is 0 and
            // Update never starts a queued task.
            s_nMemoryLimit = (long)nMemorySize * 1024 * 1024;
            // Calling this again changes the url and the limit but keeps the single host object.
            if (s_Instance == null)
            {
                GameObject gameObj = new GameObject("WWWDownLoader");
                // The host survives scene loads, so running coroutines and the queue carry on
                // across scenes.
                DontDestroyOnLoad(gameObj);
                s_Instance = gameObj.AddComponent<WWWDownLoader>();
            }
        }

        void OnDestroy()
        {
            // Only the registered instance clears the static reference, so destroying some other
            // copy of the component leaves the registered one in place.
            if (s_Instance == this)
            {
                s_Instance = null;
            }
        }

        public static void InsertDownLoad(string strName, string strPath, DownLoadAssetType assetType, Callback<object> finishCallback, Callback<object> failCallback, DownLoadOrderType orderType)
        {
            DownLoadTask task = AddRequest(strName, strPath, assetType, finishCallback, failCallback);
            // Only a task that is not running, not finished and not already queued joins the end
            // of the queue. A request for a finished task has already been answered inside
            // AddRequest.
            if (task.m_WWW == null && !task.m_bDone && !s_Waiting.Contains(task))
            {
                s_Waiting.Add(task);
            }
        }

        public static void InsertDownLoadImmediate(string strName, string strPath, DownLoadAssetType assetType, Callback<object> finishCallback, Callback<object> failCallback)
        {
            DownLoadTask task = AddRequest(strName, strPath, assetType, finishCallback, failCallback);
            // Skips the queue: the task leaves s_Waiting if it was there and starts now. It does
            // not become s_Running, so it does not hold back the queue.
            if (task.m_WWW == null && !task.m_bDone)
            {
                s_Waiting.Remove(task);
                Begin(task);
            }
        }

        /// <summary>
        /// Takes back one request; a download nobody requests any more is stopped or let go.
        /// </summary>
        public static void RemoveDownLoad(string strName, Callback<object> finishCallback)
        {
            DownLoadTask task;
            if (!s_Tasks.TryGetValue(strName, out task))
            {
                return;
            }
            // IndexOf finds the first matching callback, so a requester that registered the same
            // callback twice must remove it twice. Removing at the same index from both lists
            // keeps each request's finish and fail callbacks paired.
            int index = task.m_FinishCallbacks.IndexOf(finishCallback);
            if (index < 0)
            {
                return;
            }
            task.m_FinishCallbacks.RemoveAt(index);
            task.m_FailCallbacks.RemoveAt(index);
            // When the last requester is gone, Drop removes the task, stopping it if it is running
            // or releasing its byte count if it has finished.
            if (task.m_FinishCallbacks.Count == 0)
            {
                Drop(task);
            }
        }

        /// <summary>
        /// Stops every download not yet finished; their callbacks are not called.
        /// </summary>
        public static void StopAll()
        {
            // Iterates over a copy because Drop removes entries from s_Tasks during the loop.
            // Finished tasks are left in place, with their bytes still counted.
            foreach (DownLoadTask task in new List<DownLoadTask>(s_Tasks.Values))
            {
                if (!task.m_bDone)
                {
                    Drop(task);
                }
            }
        }

        void Update()
        {
            // Any one of these conditions holds back the queue: downloads are ignored, a prompt is
            // open, a queued task is running, nothing is waiting, or the kept bytes are at or over
            // the limit. For example, with a 64 MB limit and 64 MB kept, nothing new starts until
            // a requester removes a finished download.
            if (IgnoreDownLoad || s_bAsking || s_Running != null || s_Waiting.Count == 0 || s_nKeptBytes >= s_nMemoryLimit)
            {
                return;
            }
            DownLoadTask task = s_Waiting[0];
            // The task stays at the head of the queue while the box is open. After Yes,
            // IsShowTipsBox is cleared and the next Update starts the task. After No,
            // IgnoreDownLoad is set, and the queue waits until other code clears it.
            if (IsShowTipsBox)
            {
                s_bAsking = true;
                // The box uses the Update type when any client config already lists the name, and
                // the DownLoad type otherwise.
                DownLoadTipsBoxType type = WWWDownLoaderConfig.HasClientRes(task.m_Pack.AssetInfo.m_strName) ? DownLoadTipsBoxType.Update : DownLoadTipsBoxType.DownLoad;
                DownLoadTipsBoxControl.ShowYesNoTipsBox(type, OnTipsYes, OnTipsNo);
                return;
            }
            s_Waiting.RemoveAt(0);
            s_Running = task;
            Begin(task);
        }

        private static void OnTipsYes()
        {
            s_bAsking = false;
            IsShowTipsBox = false;
        }

        private static void OnTipsNo()
        {
            s_bAsking = false;
            IgnoreDownLoad = true;
        }

        private static DownLoadTask AddRequest(string strName, string strPath, DownLoadAssetType assetType, Callback<object> finishCallback, Callback<object> failCallback)
        {
            DownLoadTask task;
            if (!s_Tasks.TryGetValue(strName, out task))
            {
                task = new DownLoadTask();
                task.m_Pack = new DownLoadPack();
                task.m_Pack.AssetInfo = new DownLoadAssetInfo { m_strName = strName, m_strPath = strPath, m_AssetType = assetType };
                s_Tasks.Add(strName, task);
            }
            // Every request adds a pair of callbacks, even when they are null, so the lists keep
            // exactly one entry per requester.
            task.m_FinishCallbacks.Add(finishCallback);
            task.m_FailCallbacks.Add(failCallback);
            // A request for a finished download is answered inside this call, with the kept pack.
            if (task.m_bDone && finishCallback != null)
            {
                finishCallback(task.m_Pack);
            }
            return task;
        }

        private static void Begin(DownLoadTask task)
        {
            // If InitWWWDownLoader has not run, the error is logged and m_WWW stays null, so a
            // later request for the same name can still start the task.
            if (s_Instance == null)
            {
                Debug.LogError("WWWDownLoader is not initialized: " + task.m_Pack.AssetInfo.m_strName);
                return;
            }
            // The request url is the base url plus the resource path, joined as plain strings.
            task.m_WWW = new WWW(s_strUrl + task.m_Pack.AssetInfo.m_strPath);
            s_Instance.StartCoroutine(DownLoad(task));
        }

        private static IEnumerator DownLoad(DownLoadTask task)
        {
            // Polled once per frame. Drop sets m_bStopped and disposes the WWW; because m_bStopped
            // is checked first, isDone is never read after that.
            while (!task.m_bStopped && !task.m_WWW.isDone)
            {
                yield return null;
            }
            if (!task.m_bStopped)
            {
                Finish(task);
            }
        }

        private static void Finish(DownLoadTask task)
        {
            if (s_Running == task)
            {
                s_Running = null;
            }
            DownLoadPack pack = task.m_Pack;
            // Callbacks are gathered into a new list before any is called, so a callback that adds
            // or removes requests does not change the list being walked.
            List<Callback<object>> callbacks = new List<Callback<object>>();
            // A null or empty error counts as success.
            if (string.IsNullOrEmpty(task.m_WWW.error))
            {
                pack.AssetBytes = task.m_WWW.bytes;
                pack.AssetText = task.m_WWW.text;
                task.m_bDone = true;
                // The bytes count against the memory limit until Drop subtracts them.
                s_nKeptBytes += pack.AssetBytes.Length;
                // The version record is updated before any requester is called back.
                WWWDownLoaderConfig.UpdateClientRes(pack);
                callbacks.AddRange(task.m_FinishCallbacks);
            }
            else
            {
                // A failed download is not kept, so a later request tries again.
                Debug.LogWarning("WWWDownLoader, " + s_strUrl + pack.AssetInfo.m_strPath + ": " + task.m_WWW.error);
                // The task leaves s_Tasks but keeps its callback lists. Requesters are called back
                // with a pack to which no downloaded bytes were assigned.
                s_Tasks.Remove(pack.AssetInfo.m_strName);
                for (int i = 0; i < task.m_FinishCallbacks.Count; ++i)
                {
                    // Falls back to the finish callback when a requester gave no fail callback, so
                    // every requester hears back once.
                    callbacks.Add(task.m_FailCallbacks[i] ?? task.m_FinishCallbacks[i]);
                }
            }
            foreach (Callback<object> callback in callbacks)
            {
                if (callback != null)
                {
                    callback(pack);
                }
            }
        }

        private static void Drop(DownLoadTask task)
        {
            // Removes the task from the table and the queue whatever its state. A finished task
            // gives back its counted bytes. A running task is flagged and its WWW disposed, which
            // frees the queue slot if it was s_Running. A queued task that never began simply
            // disappears.
            s_Tasks.Remove(task.m_Pack.AssetInfo.m_strName);
            s_Waiting.Remove(task);
            if (task.m_bDone)
            {
                s_nKeptBytes -= task.m_Pack.AssetBytes.Length;
            }
            else if (task.m_WWW != null)
            {
                task.m_bStopped = true;
                task.m_WWW.Dispose();
                if (s_Running == task)
                {
                    s_Running = null;
                }
            }
        }
    }
}
