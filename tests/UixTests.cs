/*
 * Builds UIX components from plain objects made with Add and steps EngineHost frame by frame. It
 * checks password masking, soft and hardware cursors, a ring of elements laid on a circle, and a
 * 2D rotation towards a target. Input comes from EngineHost's PointerOverUI and MousePosition.
 * What the pointer hands to the system is read back from CursorTexture, CursorHotSpot and
 * CursorMode.
 */
using System.Collections.Generic;
using System.Linq;
using HeathenEngineering.UIX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UixTests : SceneTest
{
	PasswordMask MakeMask()
	{
		// The source and mask texts are children of the component's object.
		var password = Add<PasswordMask>("Password");
		password.source = Add<Text>("Source", password.transform);
		password.mask = Add<Text>("Mask", password.transform);
		return password;
	}

	[Fact]
	public void PasswordMaskShowsTypedTextAsMaskCharacters()
	{
		PasswordMask password = MakeMask();
		password.source.text = "secret";
		// The display is checked after a Step, when the six-character source "secret" shows as six
		// mask characters and only the mask is active.
		password.RefreshText();
		EngineHost.Step();
		Assert.Equal("******", password.mask.text);
		Assert.True(password.mask.gameObject.activeSelf);
		Assert.False(password.source.gameObject.activeSelf);
	}

	[Fact]
	public void PasswordMaskShowsSourceOrMaskAfterTheNextFrame()
	{
		PasswordMask password = MakeMask();
		// Each switch is checked after the next Step. ToggleMask flips from the mask back to the
		// source.
		password.ShowRealText();
		EngineHost.Step();
		Assert.True(password.source.gameObject.activeSelf);
		Assert.False(password.mask.gameObject.activeSelf);
		password.ShowMask(true);
		EngineHost.Step();
		Assert.True(password.mask.gameObject.activeSelf);
		Assert.False(password.source.gameObject.activeSelf);
		password.ToggleMask();
		EngineHost.Step();
		Assert.True(password.source.gameObject.activeSelf);
	}

	Pointer_Manager MakePointer(params string[] softNames)
	{
		var pointer = Add<Pointer_Manager>("Pointer");
		// Each soft cursor is its own child with a RectTransform, built from a Text.
		pointer.softCursors = softNames.Select(n => (RectTransform)Add<Text>(n, pointer.transform).transform).ToList();
		return pointer;
	}

	static bool[] Shown(Pointer_Manager pointer) => pointer.softCursors.Select(c => c.gameObject.activeSelf).ToArray();

	[Fact]
	public void PointerShowsOnlyTheActiveSoftCursorAndSwitchesByNameOrIndex()
	{
		Pointer_Manager pointer = MakePointer("Arrow", "Hand");
		EngineHost.Step();
		// After the first frame only the first soft cursor shows and the hardware cursor is
		// hidden. SetCursor by name or by index shows just that cursor, and passing false hides
		// them all.
		Assert.Equal(new[] { true, false }, Shown(pointer));
		Assert.False(Cursor.visible);
		pointer.SetCursor("Hand");
		Assert.Equal(new[] { false, true }, Shown(pointer));
		pointer.SetCursor(0);
		Assert.Equal(new[] { true, false }, Shown(pointer));
		pointer.SetCursor("Hand", false);
		Assert.Equal(new[] { false, false }, Shown(pointer));
	}

	[Fact]
	public void PointerSwapsInTheHoverCursorWhileOverTheUI()
	{
		Pointer_Manager pointer = MakePointer("Arrow", "Hover");
		// With selfPlay on and a hover cursor set, PointerOverUI swaps the hover cursor in on the
		// next frame, and swaps it back once the flag clears.
		pointer.selfPlay = true;
		pointer.hoverSoftCursor = pointer.softCursors[1];
		EngineHost.Step();
		EngineHost.PointerOverUI = true;
		EngineHost.Step();
		Assert.Equal(new[] { false, true }, Shown(pointer));
		EngineHost.PointerOverUI = false;
		EngineHost.Step();
		Assert.Equal(new[] { true, false }, Shown(pointer));
	}

	[Fact]
	public void PointerHandsTheHardCursorToTheSystemWithHotSpotAndMode()
	{
		Pointer_Manager pointer = MakePointer();
		var arrow = new Texture2D(32, 32) { name = "Arrow" };
		var hand = new Texture2D(32, 32) { name = "Hand" };
		// With useSoft off, the first hard cursor goes to the system on the first frame. SetCursor
		// by name then hands over the texture of that name with the set hot spot and mode, and the
		// system cursor stays visible.
		pointer.useSoft = false;
		pointer.hardCursors = new List<Texture2D> { arrow, hand };
		pointer.HotSpot = new Vector2(2, 3);
		pointer.mode = CursorMode.ForceSoftware;
		EngineHost.Step();
		Assert.Same(arrow, EngineHost.CursorTexture);
		pointer.SetCursor("Hand");
		Assert.Same(hand, EngineHost.CursorTexture);
		Assert.Equal(3f, EngineHost.CursorHotSpot.y);
		Assert.Equal(CursorMode.ForceSoftware, EngineHost.CursorMode);
		Assert.True(Cursor.visible);
	}

	[Fact]
	public void PointerFollowsTheUIManagerWithoutSelfTest()
	{
		// Without selfTest the pointer follows the UI_Manager. showHardwarePointer drives
		// Cursor.visible, showUIXPointer drives the soft cursor, and the pointer copies
		// MainUIXRoot. UIXPointerPosition follows the mouse, here to x = 40.
		var manager = Add<UI_Manager>("UI");
		manager.MainUIXRoot = (RectTransform)manager.transform;
		manager.showUIXPointer = false;
		manager.showHardwarePointer = true;
		Pointer_Manager pointer = MakePointer("Arrow");
		var arrow = new Texture2D(32, 32);
		pointer.hardCursors = new List<Texture2D> { arrow };
		EngineHost.Step();
		Assert.Equal(new[] { false }, Shown(pointer));
		Assert.Same(manager.MainUIXRoot, pointer.MainUIXRoot);
		Assert.Same(arrow, EngineHost.CursorTexture);
		Assert.True(Cursor.visible);
		manager.showHardwarePointer = false;
		EngineHost.Step();
		Assert.False(Cursor.visible);
		manager.showUIXPointer = true;
		EngineHost.MousePosition = new Vector3(40, 30, 0);
		EngineHost.Step();
		Assert.Equal(new[] { true }, Shown(pointer));
		Assert.Equal(40f, pointer.UIXPointerPosition.x);
	}

	[Fact]
	public void PointerInSelfTestFollowsTheMouseInTheRoot()
	{
		Pointer_Manager pointer = MakePointer("Arrow");
		pointer.selfTest = true;
		pointer.MainUIXRoot = (RectTransform)Add<Text>("Root").transform;
		// With the root at (100, 50) and the mouse at (130, 70), the anchored position is their
		// difference, (30, 20).
		pointer.MainUIXRoot.position = new Vector3(100, 50, 0);
		EngineHost.MousePosition = new Vector3(130, 70, 0);
		EngineHost.Step();
		Near(new Vector3(30, 20, 0), ((RectTransform)pointer.transform).anchoredPosition);
	}

	[Fact]
	public void PointerWithNoCursorsDisablesItself()
	{
		// With neither soft nor hard cursors, the first frame disables the component.
		Pointer_Manager pointer = MakePointer();
		EngineHost.Step();
		Assert.False(pointer.enabled);
	}

	RingCollection MakeRing()
	{
		var ring = Add<RingCollection>("Ring");
		// Four 200 by 100 elements sit under the pivot. A 100 by 100 highlight sits 50 below the
		// centre.
		ring.ringCenterPivot = (RectTransform)Add<Text>("Pivot", ring.transform).transform;
		ring.ringHighlightPosition = (RectTransform)Add<Text>("Highlight", ring.transform).transform;
		ring.ringHighlightPosition.sizeDelta = new Vector2(100, 100);
		ring.ringHighlightPosition.localPosition = new Vector3(0, -50, 0);
		ring.scrollBar = Add<Scrollbar>("Scrollbar");
		for (int i = 0; i < 4; i++)
			((RectTransform)Add<Text>("Element" + i, ring.ringCenterPivot).transform).sizeDelta = new Vector2(200, 100);
		EngineHost.Step();
		return ring;
	}

	[Fact]
	public void RingLaysItsElementsOnACircleAndHighlightsTheSelectedOne()
	{
		RingCollection ring = MakeRing();
		// The expected radius is 600 / π / 2, about 95.49, and the pivot is pushed back that far
		// along z.
		float radius = 600 / Mathf.PI / 2;
		Assert.Equal(radius, ring.ringCenterPivot.localPosition.z, 3);
		Transform selected = ring.GetObjectAtIndex(0).transform, second = ring.GetObjectAtIndex(1).transform;
		Near(new Vector3(0, -50, radius), selected.localPosition);
		// The selected element is scaled 0.5 and the others 0.375. The second element sits a
		// quarter turn round at (radius, 0, 0) and faces the pivot. With four elements, the
		// scrollbar size is 1/4.
		Near(Vector3.one * 0.5f, selected.localScale);
		Near(new Vector3(radius, 0, 0), second.localPosition);
		Near(Vector3.one * 0.375f, second.localScale);
		Near((ring.ringCenterPivot.position - second.position).normalized, second.forward);
		Assert.Equal(0.25f, ring.scrollBar.size);

		// An inactive fifth child is added before SelectNext. Ten seconds later the second element
		// rests at (0, -50, 0) with scale 0.5. The scrollbar reads 0.25, index 1 of four, so the
		// inactive child is not counted.
		Add<Text>("Inactive", ring.ringCenterPivot).gameObject.SetActive(false);
		ring.SelectNext();
		EngineHost.Step();
		Assert.True(ring.ringCenterPivot.localEulerAngles.y > 170);
		Run(10);
		Near(new Vector3(0, -50, 0), second.position, 0.5f);
		Near(Vector3.one * 0.5f, second.localScale);
		Near(Vector3.one * 0.375f, selected.localScale);
		Assert.Equal(0.25f, ring.scrollBar.value);
	}

	[Fact]
	public void RingSelectionWrapsAndFollowsTheScrollbarAndChild()
	{
		RingCollection ring = MakeRing();
		// Selection wraps both ways: previous from 0 gives 3, and next from 3 gives 0. Setting the
		// scrollbar moves the selection: 0.5 of four elements gives index 2, and 0.9 gives the
		// last index, 3. rotateToChild selects by element.
		ring.SelectPrevious();
		Assert.Equal(3, ring.selectedIndex);
		ring.SelectNext();
		Assert.Equal(0, ring.selectedIndex);
		ring.scrollBar.value = 0.5f;
		Assert.Equal(2, ring.selectedIndex);
		ring.scrollBar.value = 0.9f;
		Assert.Equal(3, ring.selectedIndex);
		ring.rotateToChild(ring.GetObjectAtIndex(1));
		Assert.Equal(1, ring.selectedIndex);
	}

	[Fact]
	public void Rotate2DTurnsItsUpOrRightAxisToTheTarget()
	{
		var rotate = Add<Rotate2D>("Arrow");
		rotate.lookAtTransform = Add<Text>("Target").transform;
		rotate.lookAtTransform.position = new Vector3(10, 10, 0);
		EngineHost.Step();
		// isForwardY chooses which local axis is aimed at the target: up when set, right when
		// cleared. With the target at (10, 10), the aimed axis ends along (1, 1) normalized.
		Near(new Vector3(1, 1, 0).normalized, rotate.transform.up);
		rotate.isForwardY = false;
		EngineHost.Step();
		Near(new Vector3(1, 1, 0).normalized, rotate.transform.rotation * Vector3.right);
	}
}
