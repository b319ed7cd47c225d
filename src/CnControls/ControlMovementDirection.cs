/*
 * Flags enum of movement axes, where Both (3) is Horizontal and Vertical combined.
 */
namespace CnControls {

	[System.Flags]
	public enum ControlMovementDirection {
		Horizontal = 1,
		Vertical = 2,
		Both = 3,
	}
}
