/*
 * An empty interface, so a type that implements it gains no members.
 */
namespace Dorretix
{
	public interface IDormevoTrack
	{
	}
}
