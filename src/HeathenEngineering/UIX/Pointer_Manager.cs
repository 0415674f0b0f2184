/*
 * Shows either a drawn UI cursor picked from softCursors or a system cursor texture picked from
 * hardCursors. Unless selfTest is on, Update copies the pointer position and visibility flags from
 * UI_Manager.instance; with selfTest it maps the mouse into MainUIXRoot itself. wasSoft and
 * didShowCursor hold the last applied mode and visibility, and Update calls UpdateActiveCursor
 * only when one of them differs. A new activeSoftCursor or activeHardCursor therefore shows only
 * after such a change, a forced refresh in selfPlay, or a SetCursor call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

namespace HeathenEngineering.UIX {
public class Pointer_Manager : MonoBehaviour {
	public static Pointer_Manager instance;

	[Header ("Settings")]
	public  bool showCursor=true;
	/// <summary>
	/// Last applied visibility, compared against showCursor in Update.
	/// </summary>
	private bool didShowCursor=true;
	public  bool useSoft=true;
	/// <summary>
	/// Last applied mode, compared against useSoft in Update.
	/// </summary>
	private bool wasSoft=true;
	// Use this for the debug testing harness
	public  bool selfTest;
	// When true the HardCursor will be replaced if possilbe with HoverCursor for soft and hard modes
	public  bool selfPlay;
	[ShowOnly]
	public  bool wasHovering;
	
	[Header ("Soft Cursor")]
	public GameObject activeSoftCursor;
	public RectTransform defaultSoftCursor;
	public RectTransform hoverSoftCursor;
	public System.Collections.Generic.List<RectTransform> softCursors;
	
	[Header ("Hard Cursor")]
	public CursorMode mode;
	public Vector2    HotSpot=new Vector2(0,0);
	public Texture2D  activeHardCursor;
	public Texture2D  defaultHardCursor;
	public Texture2D  hoverHardCursor;
	public System.Collections.Generic.List<Texture2D>hardCursors;
	
	[Header ("Refrences")]
	public RectTransform MainUIXRoot;
	public Camera MainUIXCamera;
	public Vector2 UIXPointerPosition;
	[HideInInspector]
	public RectTransform selfRectTransform;
	
	void Start () {
		selfRectTransform=GetComponent<RectTransform> ();
		instance = this;
		// The component is disabled only when both lists are null or empty; one usable list is
		// enough.
		if (softCursors == null || softCursors.Count<1) {
			if (hardCursors == null || hardCursors.Count<1) {
				Debug.LogWarning ("No cursors hard or soft defined, disabling Pointer Manager");
				this.enabled = false;
			}
		}
		if (!selfTest && UI_Manager.instance!=null) {
			MainUIXRoot=UI_Manager.instance.MainUIXRoot;
			MainUIXCamera=UI_Manager.instance.MainUIXCamera;
		}
		if (useSoft == true) {
			Cursor.visible=false;
			Cursor.lockState=CursorLockMode.Confined;
		}
		wasSoft= useSoft;
		// Seeded opposite to showCursor so the first Update sees a change and applies the cursor
		// again.
		didShowCursor= !showCursor;
		UpdateActiveCursor ();
	}
	// Move the Main UIX cursor to where the mouse is if there is no VR in play
	void Update () {
		if (selfRectTransform == null) selfRectTransform=GetComponent<RectTransform> ();
		if (instance == null) instance=this;
		if (selfTest==true) { // Just in case them mouse points not updateing any where
			// Converts the screen mouse position into a local point of MainUIXRoot and moves this
			// object there.
			RectTransformUtility.ScreenPointToLocalPointInRectangle (MainUIXRoot, Input.mousePosition, MainUIXCamera, out UIXPointerPosition);
			selfRectTransform.anchoredPosition=UIXPointerPosition;
		} else if (UI_Manager.instance != null) {
            useSoft = UI_Manager.instance.showUIXPointer;
            UIXPointerPosition = UI_Manager.instance.UIXPointerPosition;
            // The cursor stays visible if either the UIX pointer or the hardware pointer is
            // requested.
            showCursor=UI_Manager.instance.showUIXPointer || UI_Manager.instance.showHardwarePointer;
		}
		if (selfPlay==true) { 
			if(EventSystem.current.IsPointerOverGameObject (-2)) { // Is the cursor over a game object
				if (wasHovering==false) { 
					if (useSoft==true && hoverSoftCursor!=null) {
						activeSoftCursor=hoverSoftCursor.gameObject;
					}
					else if (useSoft==false && hoverHardCursor!=null) {
						activeHardCursor=hoverHardCursor;
					}
					// Setting wasSoft to the opposite of useSoft makes the check below true, so
					// the hover cursor is applied this same frame.
					wasSoft = !useSoft;
				}
				wasHovering=true;
			} else {
				if (wasHovering==true) { 
					if (useSoft==true && defaultSoftCursor!=null) {
						activeSoftCursor=defaultSoftCursor.gameObject;
					}
					else if (useSoft==false && defaultHardCursor!=null) {
						activeHardCursor=defaultHardCursor;
					}
					wasSoft = !useSoft;
				}
				wasHovering=false;
			}
		}
		// Example: useSoft changes from true to false, so wasSoft differs, both trackers are
		// updated and the hard cursor path runs once.
		if (wasSoft != useSoft || didShowCursor!=showCursor) {
			didShowCursor=showCursor;
			wasSoft=useSoft;
			UpdateActiveCursor();
		}
	}
	/// <summary>
	/// Searches the list for the current mode by exact name and passes the first match's index on;
	/// if nothing matches, only showCursor changes.
	/// </summary>
	public void SetCursor(string cursor, bool visible=true) {
		showCursor = visible;
		if (selfRectTransform == null) selfRectTransform=GetComponent<RectTransform> ();
		if (instance == null) instance=this;
		int i = 0;
		if (useSoft==true) {
			foreach (RectTransform SC in softCursors) {
				if (SC.gameObject.name == cursor) {
					SetCursor (i,visible);
					break;
				}
				i++;
			}
		} else {
			foreach (Texture2D HC in hardCursors) {
				if (HC.name == cursor) {
					SetCursor (i,visible);
					break;
				}
				i++;
			}
		}
	}
	/// <summary>
	/// An index outside the list is ignored but the cursor is still refreshed with the current
	/// active one.
	/// </summary>
	public void SetCursor(int index, bool visible=true) { // Sets the current cursor to "cursor"
		showCursor = visible;
		if (selfRectTransform == null) selfRectTransform=GetComponent<RectTransform> ();
		if (instance == null) instance=this;
		if (useSoft==true) {
			Cursor.visible=false;
			// With an empty list, a default cursor becomes the only entry and the index is not
			// applied on this call.
			if (softCursors == null || softCursors.Count<1) {
				if(defaultSoftCursor!=null){
					softCursors=new System.Collections.Generic.List<RectTransform>();
					softCursors.Add (defaultSoftCursor);
				}
				else return;
			}
			else if (softCursors.Count>index && index > -1){
				activeSoftCursor=softCursors[index].gameObject;
			}
		}
		else {
			// In hard mode the system cursor follows the visible argument, while soft mode always
			// hides it.
			Cursor.visible=visible;
			if (hardCursors == null || hardCursors.Count<1) {
				if(defaultHardCursor!=null){
					hardCursors=new System.Collections.Generic.List<Texture2D>();
					hardCursors.Add (defaultHardCursor);
				}
				else return;
			}
			else if (hardCursors.Count>index && index > -1){
				activeHardCursor=hardCursors[index];
			}
		}
		UpdateActiveCursor ();
	}
	/// <summary>
	/// Picks the active cursor, falling back to the default and then to the first list entry, and
	/// returns without changes if none exists. In soft mode every drawn cursor is turned off except
	/// the active one, which follows showCursor; with [A, B], B active and showCursor false, both
	/// end up off.
	/// </summary>
	public void UpdateActiveCursor() {
		if (useSoft==true) {
			if (activeSoftCursor == null) {
				if(defaultSoftCursor==null) {
					if (softCursors == null || softCursors.Count<1) {
						return;
					} else {
						// The fallback is stored as the default so later calls reuse it.
						defaultSoftCursor=softCursors[0];
					}
				}
				activeSoftCursor=defaultSoftCursor.gameObject;
			}
			foreach (RectTransform SC in softCursors) {
				if (SC.gameObject != activeSoftCursor) {
					SC.gameObject.SetActive (false);
				} else {
					SC.gameObject.SetActive (showCursor);
				}
			}
			Cursor.visible=false;
			Cursor.lockState=CursorLockMode.Confined;
		}
		else {
			// The drawn cursors are hidden, so only the system cursor shows.
			if (softCursors != null) {
				foreach (RectTransform SC in softCursors) {
					SC.gameObject.SetActive (false);
				}
			}
			if (activeHardCursor == null) {
				if(defaultHardCursor==null) {
					if (hardCursors == null || hardCursors.Count<1) {
						return;
					} else {
						defaultHardCursor=hardCursors[0];
					}
				}
				activeHardCursor=defaultHardCursor;
			}
			// Applies the texture with HotSpot as its click point and the inspector's CursorMode.
			Cursor.SetCursor(activeHardCursor,HotSpot,mode);
			Cursor.visible=showCursor;
			Cursor.lockState=CursorLockMode.Confined;
		}
	}
}
}
