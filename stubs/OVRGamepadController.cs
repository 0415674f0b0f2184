// Stand-in for the Oculus gamepad (a device): a button reads as held while the host holds it.
public static class OVRGamepadController
{
	public enum Button { LeftShoulder, RightShoulder }

	internal static Button? held;

	public static bool GPC_GetButton(Button button) => held == button;
}
