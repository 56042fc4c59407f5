// Stand-in for the Facebook SDK for Unity, whose namespace ResultManager imports and calls nothing in.
namespace Facebook.Unity
{
}
