using PrideLor.Client.Common;

namespace PrideLor.Client.Data
{
    /// <summary>
    /// One record of a static data table, read from the table's stream and keyed by ID.
    /// </summary>
    public interface IStaticDataBase
    {
        uint ID { get; }

        bool Load(XQFileStream xFs);
    }
}
