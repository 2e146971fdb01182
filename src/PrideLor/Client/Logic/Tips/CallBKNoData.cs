/*
 * Callback type taking no data and returning nothing.
 */
namespace PrideLor.Client.Logic.Tips
{
    public delegate void CallBKNoData();
}
