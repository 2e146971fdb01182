/*
 * Vehicle result codes stored as a uint, where zero means success.
 */
namespace PrideLor.Client.Common
{
    public enum VehicleErrorType : uint
    {
        Success = 0,
    }
}
