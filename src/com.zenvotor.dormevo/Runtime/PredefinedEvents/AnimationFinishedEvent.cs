/*
 * Event typed on DormevoBaseController that adds no members.
 */
namespace Dorretix
{
	[DormevoColor("#FFFFFF")]
	public class DormevoAnimationFinishedEvent : DormevoCustomOwnerEvent<DormevoBaseController>
	{
	}
}
