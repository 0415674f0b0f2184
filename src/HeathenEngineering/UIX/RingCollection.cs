/*
 * Arranges the active children of a pivot RectTransform on a circle about the pivot's local Y
 * axis, then turns the pivot so the selected child comes round to the side facing the parent's -Z.
 * There the selected child moves to the highlight RectTransform's height and takes its highlight
 * scale and rotation. PositionChildObjects rebuilds the element list and each element's resting
 * and highlighted pose. Each frame, Update eases the pivot through rotateToIndex and each element
 * through LerpChildElement. With autoUpdate on, Update rebuilds when a setting, the child count or
 * the highlight's size or offset no longer matches its saved copy. selectedIndex is the shared
 * state that the scrollbar and the public selection methods write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace HeathenEngineering.UIX
{
    /// <summary>
    /// The HeathenRingControl is abstal unboudn elements into a rotable ring of elments that can be used as options, lists or indicators
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("UI/Heathen/Ring Collection")]
    public class RingCollection : MonoBehaviour
    {
        [Header("Environment Settings")]
        public Camera renderingCamera;
        /// <summary>
        /// Its active children are the elements. Each rebuild overwrites its local Z with the ring
        /// radius, and each frame writes its local rotation.
        /// </summary>
        [Header("Ring Transforms")]
        [Tooltip("The center point of the resulting ring; this will be moved based on the size of the ring and functions as the parent of the elements")]
        public RectTransform ringCenterPivot;
        /// <summary>
        /// Its rect size, chosen by scaleMode, is the size every element is scaled against. Its
        /// local Y against the pivot's sets how far the selected element drops; each refresh resets
        /// its X and Z to zero.
        /// </summary>
        [Tooltip("The position and 'natural' size of the elements\r\nOnly the Y value is considered for position e.g. objects will be moved above or below the origin but not left/right or in/out")]
        public RectTransform ringHighlightPosition;
        /// <summary>
        /// Optional. Its handle size is set to one over the element count, and its value follows
        /// selectedIndex divided by that count.
        /// </summary>
        public Scrollbar scrollBar;

        /// <summary>
        /// ExecuteInEditMode makes Update run outside play mode, but it returns at once unless this
        /// is set.
        /// </summary>
        [Tooltip("Indicates that the control should update while in editor regardless of play mode")]
        [Header("Ring Behaviour")]
        public bool runInEditor = false;
        [Tooltip("Indicates that the control should monitor its internal values for changes and update when needed; such as when adding an object to the ringCenterPivot")]
        public bool autoUpdate = true;
        [Tooltip("Indicates that the elements should adjust there scale based on the relative values provided")]
        public bool scaleElementToFit = true;
        [Tooltip("Indicates that the highlighted object should be animated to the relativeHighlightRotation")]
        public bool useGlobalHighlightRotation = true;
        /// <summary>
        /// Multiplied by Time.deltaTime to give each frame's lerp fraction for the pivot and the
        /// elements. At 60 fps and speed 1, each frame closes about 1/60 of the remaining distance,
        /// so motion slows as it nears the goal.
        /// </summary>
        [Tooltip("The speed of animations where 1 = roughly 1 second, 2 = a half second, 4 a quarter second, etc.")]
        public float transformSpeed = 1.0f;
        [Tooltip("Used to adjust which value of the highlight RectTransform will be used when calculating target size e.g. the min or max of its bounds")]
        public MinAndMax scaleMode = MinAndMax.Minimum;

        /// <summary>
        /// Multiplied by the highlight size over the element's largest dimension to give
        /// scaleTarget. A highlight size of 100, an element 200 wide and a value of 1 give a scale
        /// of 0.5.
        /// </summary>
        [Header("Highlighted Element Settings")]
        [Tooltip("The size of the element when it is highlighted relative to the highlight RectTransform")]
        public float relativeHighlightSize = 1.0f;
        [Tooltip("The rotation of the element when it is highlighted; this is only applied if Use Global Hightlight Rotation is true")]
        public Vector3 relativeHighlightRotation = Vector3.zero;
        /// <summary>
        /// Also sets each element's arc on the ring: the circumference is the highlight size times
        /// this, times (relativeGapSize + 1), times the count.
        /// </summary>
        [Header("General Element Settings")]
        [Tooltip("The size of the elements relative to the highlight RecTransform")]
        public float relativeElementSize = 0.75f;
        [Tooltip("The rotation of the element when it is not highlighted")]
        public Vector3 relativeElementRotation = Vector3.zero;   
        /// <summary>
        /// 0 places elements edge to edge on the circumference; 1 leaves a gap as wide as one
        /// element.
        /// </summary>
        [Tooltip("The span between elements expressed as a relative width of the element size.")]
        public float relativeGapSize = 1.0f;

        /// <summary>
        /// Callers may write any value. rotateToIndex wraps it each frame, so -1 becomes the last
        /// index and anything past the end becomes 0.
        /// </summary>
        [Header("Current Ring State")]
        [Tooltip("The currently selected index")]
        public int selectedIndex = 0;
        /// <summary>
        /// Cleared and refilled on every rebuild in child order, so indices follow the sibling
        /// order of the qualifying children.
        /// </summary>
        [Tooltip("The current list of managed elements; this list is maintained by the tool")]
        public List<HeathenRingElement> elementList = new List<HeathenRingElement>();
        /// <summary>
        /// This and selectedRingElement are set by rotateToIndex from elementList[selectedIndex],
        /// and are left unchanged while the list is empty.
        /// </summary>
        [Tooltip("The target game object of the currently selected HeathenRingElement")]
        public GameObject selectedGameObjectRefrence;
        [Tooltip("The currently selected HeathenRingElement")]
        public HeathenRingElement selectedRingElement;
        private float elementScaleFactor;
        /// <summary>
        /// Scratch value reused for each child inside indexChildObject.
        /// </summary>
        private float largestElementSize;
        /// <summary>
        /// Angle between neighbours, 2π / count. It keeps its previous value, 0 by default, while
        /// the list is empty.
        /// </summary>
        private float RadianGap;
        /// <summary>
        /// Scratch rotations for rotateToIndex: the pivot's rotation before this step, and the
        /// rotation the requested index needs.
        /// </summary>
        private Quaternion localRotation;
        private Quaternion targetRotation;
        private float currentElementSize = -1.0f;
        /// <summary>
        /// Only z is used; it holds the ring radius.
        /// </summary>
        private Vector3 ceterPointOffset = Vector3.zero;
        private RectTransform selfTransform;
        /// <summary>
        /// True while the pivot is more than one element gap from its target. LerpChildElement then
        /// keeps the selected element at rest, so it only rises to the highlight once the ring has
        /// nearly arrived.
        /// </summary>
        private bool isRotating = false;
        /// <summary>
        /// The highlight's width or height, chosen by scaleMode. Every element's scale is this
        /// divided by the element's own largest dimension.
        /// </summary>
        private float hightlightRendererSize;
        /// <summary>
        /// Pivot local Y minus highlight local Y. It is subtracted along up from each resting
        /// position to give the selected element's target.
        /// </summary>
        private float highlightOffset;
        private int previousIndex = -1;
        /// <summary>
        /// Copies of the settings taken at Start and at each rebuild. Update compares them with the
        /// live fields to notice inspector or script changes.
        /// </summary>
        private bool prev_scaleElementToFit;
        private bool prev_useGlobalHighlightedRotation;
        private MinAndMax prev_scaleMode;
        private float prev_relativeHighlightSize;
        private Vector3 prev_relativeHighlightRotation;
        private float prev_relativeElementSize;
        private Vector3 prev_relativeElementRotation;
        private float prev_relativeGapSize;
        /// <summary>
        /// Both pivot and highlight must be set. If either is missing, no snapshot, first build or
        /// scrollbar listener is made, and Update stays idle until both are assigned.
        /// </summary>
        void Start()
        {
            if (ringCenterPivot == null)
            {
                Debug.LogWarning("Heathen Ring Control (" + name + ") is missing its ringCenterPivot RectTransform refrence and can not fully initalize.");
                return;
            }

            if (ringHighlightPosition == null)
            {
                Debug.LogWarning("Heathen Ring Control (" + name + ") is missing its ringHighlightPosition RectTransform refrence and can not fully initalize.");
                return;
            }

            prev_relativeElementRotation = relativeElementRotation;
            prev_relativeHighlightRotation = relativeHighlightRotation;
            prev_relativeElementSize = relativeElementSize;
            prev_relativeGapSize = relativeGapSize;
            prev_relativeHighlightSize = relativeHighlightSize;
            prev_scaleElementToFit = scaleElementToFit;
            prev_scaleMode = scaleMode;
            prev_useGlobalHighlightedRotation = useGlobalHighlightRotation;

            // First build of the ring: measures the highlight, then runs PositionChildObjects.
            RefreshHighlightRendererScale();

            if (scrollBar != null)
            {
                // Moving the bar changes selectedIndex, and Update then turns the ring toward it.
                scrollBar.onValueChanged.AddListener(scrollBarValueChanged);
            }
        }

        /// <summary>
        /// Maps the bar position to a slot. With 4 elements, 0.5 gives 2. Values near the end,
        /// up to 1.0, give the last slot.
        /// </summary>
        private void scrollBarValueChanged(float value)
        {
            if(elementList.Count > 0)
            {
                // Update writes index / Count back to the bar, so index 3 of 4 gives 0.75, which
                // maps back to 3 here.
                selectedIndex = Mathf.Min(Mathf.RoundToInt(value * elementList.Count), elementList.Count - 1);
            }
        }

        /// <summary>
        /// Each frame it may rebuild, then eases the pivot toward selectedIndex, eases every
        /// element, and syncs the scrollbar.
        /// </summary>
        void Update()
        {
            if (!runInEditor && !Application.isPlaying)
                return;

            if (ringCenterPivot == null || ringHighlightPosition == null)
                return;

            // A null list is replaced so the Count reads below work.
            if (elementList == null)
            {
                elementList = new List<HeathenRingElement>();
            }

            if (autoUpdate)
            {
                // Any change in the count of children that get a slot, a setting, the measured
                // highlight size or the vertical offset triggers a full rebuild. The size test must
                // use the same min/max choice as RefreshHighlightRendererScale.
                if (elementList.Count != slotChildCount()
                    || prev_relativeElementRotation != relativeElementRotation
                    || prev_relativeHighlightRotation != relativeHighlightRotation
                    || prev_relativeElementSize != relativeElementSize
                    || prev_relativeGapSize != relativeGapSize
                    || prev_relativeHighlightSize != relativeHighlightSize
                    || prev_scaleElementToFit != scaleElementToFit
                    || prev_scaleMode != scaleMode
                    || prev_useGlobalHighlightedRotation != useGlobalHighlightRotation
                    || (((scaleMode == MinAndMax.Minimum) ? hightlightRendererSize != Mathf.Min(ringHighlightPosition.rect.width, ringHighlightPosition.rect.height) : hightlightRendererSize != Mathf.Max(ringHighlightPosition.rect.width, ringHighlightPosition.rect.height)))
                    || highlightOffset != ringCenterPivot.localPosition.y - ringHighlightPosition.localPosition.y)
                {
                    // The snapshot is refreshed before rebuilding so the next frame compares
                    // against the values just applied; the size and offset copies are refreshed
                    // inside RefreshHighlightRendererScale.
                    prev_relativeElementRotation = relativeElementRotation;
                    prev_relativeHighlightRotation = relativeHighlightRotation;
                    prev_relativeElementSize = relativeElementSize;
                    prev_relativeGapSize = relativeGapSize;
                    prev_relativeHighlightSize = relativeHighlightSize;
                    prev_scaleElementToFit = scaleElementToFit;
                    prev_scaleMode = scaleMode;
                    prev_useGlobalHighlightedRotation = useGlobalHighlightRotation;

                    RefreshHighlightRendererScale();
                }
            }

            // With no elements there is nothing to rotate or lerp, so the pivot and the scrollbar
            // value stay as they are.
            if (elementList.Count > 0)
            {
                // A non-snapping step: it slerps the pivot by a Time.deltaTime * transformSpeed
                // fraction of the remaining angle, and it also wraps selectedIndex into range.
                rotateToIndex(selectedIndex);

                if (selectedGameObjectRefrence != null && selectedIndex != previousIndex)
                {
                    previousIndex = selectedIndex;
                }

                // Any exception from an element, for example one whose target was destroyed,
                // triggers a full rebuild from the current children.
                try
                {
                    for (int i = 0; i < elementList.Count; i++)
                        LerpChildElement(i, Time.deltaTime * transformSpeed);
                }
                catch
                {
                    Debug.LogWarning("An error occured while trying to process a Heathen Ring control. This is likely caused by a bad HeathenRingElement; the Heathen Ring control is now being rebuilt.");
                    PositionChildObjects();
                }

                if (scrollBar != null)
                {
                    // Index over count, so index 0 puts the bar at 0 and the last of 4 elements at
                    // 0.75, never 1.
                    scrollBar.value = selectedIndex / (float)elementList.Count;
                }
            }
        }

        /// <summary>
        /// Counts the children that PositionChildObjects gives a slot: active, with a RectTransform
        /// or a Renderer.
        /// </summary>
        private int slotChildCount()
        {
            int count = 0;

            foreach (Transform child in ringCenterPivot)
            {
                // Must match the filters in PositionChildObjects and indexChildObject. If they
                // differ, this count never equals the list count and the ring rebuilds every
                // frame.
                if (child.gameObject.activeInHierarchy && (child.GetComponent<RectTransform>() != null || child.GetComponent<Renderer>() != null))
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Recalculates the dimetions of the highlightChangerSize (under the hood)
        /// </summary>
        public void RefreshHighlightRendererScale()
        {
            // Keeps only the highlight's Y, so its X and Z never enter the offset or the element
            // targets.
            ringHighlightPosition.localPosition = new Vector3(0, ringHighlightPosition.localPosition.y, 0);

            // A 200 by 80 highlight gives 80 under Minimum and 200 under Maximum.
            if (scaleMode == MinAndMax.Minimum)
            {
                hightlightRendererSize = Mathf.Min(ringHighlightPosition.rect.width, ringHighlightPosition.rect.height);
            }
            else
            {
                hightlightRendererSize = Mathf.Max(ringHighlightPosition.rect.width, ringHighlightPosition.rect.height);
            }

            // Stored before PositionChildObjects, which uses it for every positionTarget.
            highlightOffset = ringCenterPivot.localPosition.y - ringHighlightPosition.localPosition.y;

            PositionChildObjects();
        }

        /// <summary>
        /// Forces a refresh of the ring, it's idividualele elements and positions
        /// </summary>
        public void PositionChildObjects()
        {
            // Elements are rebuilt from scratch, so per-element state such as selected is reset
            // and scales are measured again.
            elementList.Clear();

            foreach (Transform child in ringCenterPivot)
            {
                if (!child.gameObject.activeInHierarchy)
                    continue;

                indexChildObject(child);
            }

            if (elementList.Count > 0)
            {
                // wide is the ring's circumference. A highlight of 100, element size 0.75, gap 1
                // and 4 elements give 75 * 2 * 4 = 600.
                float wide = (hightlightRendererSize * relativeElementSize) * (relativeGapSize + 1) * elementList.Count;
                // Radius is circumference / (2π); 600 gives about 95.5.
                ceterPointOffset.z = (wide / Mathf.PI) / 2;

                // Setting the pivot's local z to the radius means that, for an unscaled pivot, the
                // element turned to -Z sits at the parent's z = 0.
                ringCenterPivot.localPosition = new Vector3(ringCenterPivot.localPosition.x, ringCenterPivot.localPosition.y, ceterPointOffset.z);

                // Angle between neighbours; 4 elements give π/2.
                RadianGap = (2.0f * Mathf.PI) / elementList.Count;

                // Must come after RadianGap is set. It snaps the pivot to the selected index at
                // once and wraps selectedIndex into the new count before the targets below are
                // built.
                rotateToIndex(selectedIndex, true);

                for (int i = 0; i < elementList.Count; i++)
                {
                    // Element i sits at angle RadianGap * i on the XZ circle, with index 0 at +Z.
                    // With 4 elements and a radius of 95.5, index 1 sits at (95.5, 0, 0).
                    elementList[i].targetReference.transform.localPosition = new Vector3(ceterPointOffset.z * Mathf.Sin(RadianGap * i), 0, ceterPointOffset.z * Mathf.Cos(RadianGap * i));

                    // The pose is worked out on the transform itself: face the pivot and add the
                    // resting offset to get naturalRotation, face it again and add the highlight
                    // offset to get rotationTarget, then restore the resting rotation.
                    elementList[i].targetReference.transform.LookAt(ringCenterPivot);
                    elementList[i].targetReference.transform.localEulerAngles = elementList[i].targetReference.transform.localEulerAngles + relativeElementRotation;
                    elementList[i].naturalPosition = elementList[i].targetReference.transform.localPosition;
                    elementList[i].naturalRotation = elementList[i].targetReference.transform.localRotation;

                    elementList[i].targetReference.transform.LookAt(ringCenterPivot);
                    elementList[i].targetReference.transform.localEulerAngles = elementList[i].targetReference.transform.localEulerAngles + relativeHighlightRotation;
                    elementList[i].rotationTarget = elementList[i].targetReference.transform.localRotation;
                    elementList[i].targetReference.transform.localRotation = elementList[i].naturalRotation;

                    // The same spot on the ring, lowered by highlightOffset so the selected
                    // element lines up with the highlight's height.
                    elementList[i].positionTarget = elementList[i].naturalPosition - (highlightOffset * Vector3.up);

                    // A fraction of 1 snaps each element straight to its pose. The pivot was just
                    // snapped, so the selected element goes straight to its highlight target.
                    LerpChildElement(i, 1.0f);
                }
            }

            if (scrollBar != null)
            {
                if (elementList != null && elementList.Count > 0)
                {
                    // The handle covers one slot; 4 elements give 0.25.
                    scrollBar.size = 1.0f / elementList.Count;
                }
                else
                {
                    scrollBar.size = 1.0f;
                }
            }
        }

        /// <summary>
        /// Moves the element a fraction time toward its highlight pose if it is selected and the
        /// ring has nearly arrived, otherwise toward its resting pose. Each branch runs only while
        /// the position differs from its goal, so scale and rotation stop once the position matches
        /// exactly, and the selected flag changes only inside those branches.
        /// </summary>
        private void LerpChildElement(int index, float time)
        {
            if (index == selectedIndex && !isRotating)
            {
                if (elementList[index].targetReference.transform.localPosition != elementList[index].positionTarget)
                {
                    elementList[index].selected = true;
                    elementList[index].targetReference.transform.localPosition = Vector3.Lerp(elementList[index].targetReference.transform.localPosition, elementList[index].positionTarget, time);
                    elementList[index].targetReference.transform.localScale = Vector3.Lerp(elementList[index].targetReference.transform.localScale, elementList[index].scaleTarget, time);
                    
                    // Without this, the highlighted element keeps its resting rotation.
                    if (useGlobalHighlightRotation)
                    {
                        elementList[index].targetReference.transform.localRotation = Quaternion.Lerp(elementList[index].targetReference.transform.localRotation, elementList[index].rotationTarget, time);
                    }
                }
            }
            else if (elementList[index].targetReference.transform.localPosition != elementList[index].naturalPosition)
            {
                elementList[index].selected = false;
                elementList[index].targetReference.transform.localPosition = Vector3.Lerp(elementList[index].targetReference.transform.localPosition, elementList[index].naturalPosition, time);
                elementList[index].targetReference.transform.localScale = Vector3.Lerp(elementList[index].targetReference.transform.localScale, elementList[index].naturalScale, time);
                elementList[index].targetReference.transform.localRotation = Quaternion.Lerp(elementList[index].targetReference.transform.localRotation, elementList[index].naturalRotation, time);
            }
        }

        /// <summary>
        /// Only changes the index, wrapping from the last to 0, and Update turns the ring. Does
        /// nothing on an empty list.
        /// </summary>
        public void SelectNext()
        {
            if (elementList.Count > 0)
            {
                selectedIndex++;

                if (selectedIndex > elementList.Count - 1)
                {
                    selectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Wraps from 0 to the last index. Does nothing on an empty list.
        /// </summary>
        public void SelectPrevious()
        {
            if (elementList.Count > 0)
            {
                selectedIndex--;

                if (selectedIndex < 0)
                {
                    selectedIndex = elementList.Count - 1;
                }
            }
        }

        /// <summary>
        /// Returns null for any index outside the list, including -1.
        /// </summary>
        public GameObject GetObjectAtIndex(int Index)
        {
            if (Index >= 0 && Index < elementList.Count)
            {
                return elementList[Index].targetReference;
            }

            return null;
        }

        /// <summary>
        /// Linear search by reference; -1 when obj is not any element's target.
        /// </summary>
        public int GetIndexOfObject(GameObject obj)
        {
            int i = -1;
            int stepper = 0;

            foreach (HeathenRingElement element in elementList)
            {
                if (element.targetReference == obj)
                {
                    i = stepper;
                    break;
                }

                stepper++;
            }

            return i;
        }

        /// <summary>
        /// Adds an element for a child with a RectTransform, otherwise for one with a Renderer, and
        /// skips other children. With scaleElementToFit, the child's resting and highlight scales
        /// come from the highlight size over its largest dimension; without it, both equal its
        /// current scale.
        /// </summary>
        private void indexChildObject(Transform child)
        {
            RectTransform uiTarget = child.GetComponent<RectTransform>();
            Renderer gfxTarget = child.GetComponent<Renderer>();
            HeathenRingElement newElement;

            if (uiTarget != null)
            {
                newElement = new HeathenRingElement();
                newElement.targetReference = child.gameObject;
                
                if (scaleElementToFit)
                {
                    largestElementSize = Mathf.Max(uiTarget.rect.height, uiTarget.rect.width);
                    // A highlight of 100, a 200 by 50 rect and element size 0.75 give 0.75 * 100 /
                    // 200 = 0.375.
                    child.localScale = Vector3.one * (relativeElementSize * (hightlightRendererSize / largestElementSize));
                    newElement.scaleTarget = Vector3.one * (relativeHighlightSize * (hightlightRendererSize / largestElementSize));
                }
                else
                {
                    newElement.scaleTarget = child.localScale;
                }

                // Read after any rescale above, so the resting scale is the fitted one.
                newElement.naturalScale = child.localScale;

                elementList.Add(newElement);
            }
            else if (gfxTarget != null)
            {
                newElement = new HeathenRingElement();
                newElement.targetReference = child.gameObject;
                
                if (scaleElementToFit)
                {
                    // The box starts as a point at the child's position, so that point always lies
                    // inside the measured size.
                    Bounds bounds = new Bounds(child.position, Vector3.zero);

                    // Scale and world rotation are reset so the world-space renderer bounds give
                    // the unscaled, unrotated size. The rotation is set again when the ring is
                    // positioned.
                    child.localScale = Vector3.one;
                    child.eulerAngles = Vector3.zero;
                    // Passing true includes renderers on inactive descendants.
                    Renderer[] childRenderers = child.gameObject.GetComponentsInChildren<Renderer>(true);

                    foreach (Renderer renderer in childRenderers)
                    {
                        bounds.Encapsulate(renderer.bounds);
                    }

                    // Takes the largest of the three axes, so a flat object is fitted by its
                    // widest side.
                    largestElementSize = Mathf.Max(bounds.size.x, bounds.size.y, bounds.size.z);
                    child.localScale = Vector3.one * (relativeElementSize * (hightlightRendererSize / largestElementSize));
                    newElement.scaleTarget = Vector3.one * (relativeHighlightSize * (hightlightRendererSize / largestElementSize));
                }
                else
                {
                    newElement.scaleTarget = child.localScale;
                }

                newElement.naturalScale = child.localScale;

                elementList.Add(newElement);
            }
        }

        /// <summary>
        /// An object not in the list gives -1, which rotateToIndex wraps to the last element.
        /// </summary>
        public void rotateToChild(GameObject obj, bool snapTo = false)
        {
            rotateToIndex(GetIndexOfObject(obj), snapTo);
        }

        /// <summary>
        /// Takes the event system's selected object, so it can be wired to an EventTrigger; an
        /// unknown object also selects the last element.
        /// </summary>
        public void rotateToChild(BaseEventData eventData)
        {
            rotateToIndex(GetIndexOfObject(eventData.selectedObject));
        }

        /// <summary>
        /// Wraps index, stores it as selectedIndex, and moves the pivot one step toward the Y angle
        /// that brings that element to the -Z side, or all the way when snapTo is set.
        /// </summary>
        public void rotateToIndex(int index, bool snapTo = false)
        {
            if (index < 0)
            {
                index = elementList.Count - 1;
            }

            if (index > elementList.Count - 1)
            {
                index = 0;
            }

            selectedIndex = index;

            localRotation = ringCenterPivot.localRotation;
            targetRotation = new Quaternion();
            // The angle is -(180 + index * gap in degrees). With 4 elements, index 0 gives -180,
            // turning +Z to -Z, and index 1 gives -270, turning its +X position to -Z as well.
            targetRotation.eulerAngles = new Vector3(0, (180 + (index * (Mathf.Rad2Deg * RadianGap))) * -1, 0);

            if (snapTo)
            {
                ringCenterPivot.localRotation = Quaternion.Slerp(localRotation, targetRotation, 1);
            }
            else
            {
                ringCenterPivot.localRotation = Quaternion.Slerp(localRotation, targetRotation, Time.deltaTime * transformSpeed);
            }

            // Both sides are in radians. With 4 elements, the ring counts as rotating while more
            // than 90 degrees remain.
            if ((Mathf.Deg2Rad * Quaternion.Angle(targetRotation, ringCenterPivot.localRotation)) > RadianGap)
            {
                isRotating = true;
            }
            else
            {
                isRotating = false;
            }

            // This guards the empty list, where index has been forced to -1 or 0.
            if (elementList.Count > 0)
            {
                selectedGameObjectRefrence = elementList[selectedIndex].targetReference;
                selectedRingElement = elementList[selectedIndex];
            }
        }

    }

    /// <summary>
    /// Per-element record holding the resting scale, position and rotation, the highlighted values,
    /// and a selected flag set by LerpChildElement. Positions and rotations are local to the ring's
    /// pivot.
    /// </summary>
    [Serializable]
    public class HeathenRingElement
    {
        public GameObject targetReference;
        public Vector3 naturalScale;
        public Vector3 naturalPosition;
        public Quaternion naturalRotation;

        public Vector3 scaleTarget;
        public Vector3 positionTarget;
        public Quaternion rotationTarget;
        public bool selected;
    }
}
