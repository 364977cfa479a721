/*
 * Declares a public class with no members.
 */
namespace Dorretix
{
	public class DormevoUtils
	{
	}
}
