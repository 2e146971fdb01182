using System;
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Data
{
    /// <summary>
    /// Reads the tables of a static data file: each table is a ushort record count, then the records.
    /// </summary>
    public class StaticDataMgrBase
    {
        /// <summary>
        /// onLoaded gets each record with its position in the table.
        /// </summary>
        protected void _Load<T>(XQFileStream xFs, List<T> list, Action<T, ushort> onLoaded) where T : IStaticDataBase, new()
        {
            ushort count = xFs.ReadUShort();
            for (ushort i = 0; i < count; ++i)
            {
                T info = new T();
                info.Load(xFs);
                list.Add(info);
                if (onLoaded != null)
                {
                    onLoaded(info, i);
                }
            }
        }

        protected void _Load<T>(XQFileStream xFs, List<T> list) where T : IStaticDataBase, new()
        {
            _Load<T>(xFs, list, null);
        }

        protected void _Load<T>(XQFileStream xFs, Dictionary<uint, T> dic) where T : IStaticDataBase, new()
        {
            List<T> list = new List<T>();
            _Load<T>(xFs, list, null);
            foreach (T info in list)
            {
                dic[info.ID] = info;
            }
        }
    }
}
