/*
 * Callback delegate types taking no, one or two arguments.
 */
namespace PrideLor.Client.Common
{
    public delegate void Callback();
    public delegate void Callback<T>(T arg1);
    public delegate void Callback<T, U>(T arg1, U arg2);
}
