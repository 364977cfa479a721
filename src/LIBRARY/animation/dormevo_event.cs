using UnityEngine;
using UnityEngine.Animations;

namespace Dorretix
{
    // ********************************************************************** //
    // *******************              DORMEVO EVENT             ******************* //
    // ********************************************************************** //

    // The base class for all Dormevo events. Derive your custom event classes from this class.
    // These events will be watched and handled by DORMEVO controller while animations are being played.
    public abstract class DormevoEvent : DormevoCustomOwnerEvent<DormevoBaseController>
    {

    }
}
