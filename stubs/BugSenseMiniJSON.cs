// Stand-in for the BugSense plug-in's JSON namespace: imported by two scripts, nothing in it is used.
namespace BugSenseMiniJSON
{
}
