// Stand-in for PlayMaker's action namespace (HutongGames.PlayMaker.Actions), named by scripts' usings.
namespace HutongGames.PlayMaker.Actions
{
}
