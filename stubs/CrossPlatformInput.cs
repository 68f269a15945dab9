// Stand-in for UnityStandardAssets.CrossPlatformInput: IAP.cs only names the namespace.
namespace UnityStandardAssets.CrossPlatformInput
{
}
