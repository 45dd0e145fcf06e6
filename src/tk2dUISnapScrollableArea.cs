using UnityEngine;

[AddComponentMenu("2D Toolkit/UI/tk2dUISnapScrollableArea")]
[ExecuteInEditMode]
/// <summary>
/// Class for scroll area, can be any size, scroll horizontally, vertically
/// Works with item list/grid nicely, easy to do scroll list
/// </summary>
public class tk2dUISnapScrollableArea : MonoBehaviour
{
	/// <summary>
	/// Scrollable axes
	/// </summary>
	public enum Axes
	{
		XAxis,
		YAxis
	}

	public enum SnapMethod
	{
		/// <summary>
		/// Snap to the closest item
		/// </summary>
		ClosestItem,
		/// <summary>
		/// Snap to the closest next or previous item
		/// </summary>
		NextPreviousItem
	}


	public enum SnapAnchor
	{
		LeftOrTop,
		Middle,
		RightOrBottom
	}
	
	/// <summary>
	/// the distance the press must be dragged before swipe scrolling starts
	/// </summary>
	private const float SWIPE_SCROLLING_FIRST_SCROLL_THRESHOLD = 0.02f;
	/// <summary>
	/// in the case we dont have any scrollbar, at least attempt to scroll fixed distance when using the scroll wheel
	/// since otherwise no scrolling would happen :-|
	/// </summary>
	private const float WITHOUT_SCROLLBAR_FIXED_SCROLL_WHEEL_PERCENT = 0.1f;
    
    public event System.Action<tk2dUISnapScrollableArea> OnSnap;
    public event System.Action<tk2dUISnapScrollableArea> OnScroll;

    public bool enableScale = true;
    public float scaleSelected = 1f;
    public bool allowSnap = true;
	
	/// <summary>
	/// Snap to closest snappable item as soon as user releases drag/swipe
	/// </summary>
	public SnapMethod snapMethod; 

	public SnapAnchor snapAnchor = SnapAnchor.Middle;

    public int snappedUILayoutItemIndex; // default value is 0, set this to change default snap item (don't do this on update or other high frequency method)
	private bool isSnapInProgress;           // snap is only done once, afterwards snapping will only be enabled once user already start to scroll again
	private float snapContentDestLocalPos;   // the position where the content should be snap to

    private int snappedOldUILayoutItemIndex;
    

    [SerializeField]
	private float contentLength = 1.0f;
	/// <summary>
	/// Gets or sets the length of the scrollable content.
	/// Note : if the content length is set directly, it doesn't make auto adjustment like automatic different from scroll destination, content is also immediately update in next Update.
	/// </summary>
	public float ContentLength
	{
		get
		{
			return contentLength;
		}
		set
		{
			ContentLengthVisibleAreaLengthChange(contentLength, value, visibleAreaLength, visibleAreaLength);
		}
	}

	[SerializeField]
	private float visibleAreaLength = 1.0f;
	/// <summary>
	/// Gets or sets the length of the visible area.
	/// Can be used to reshape scrollable area without changing the source ui item.
	/// </summary>
	public float VisibleAreaLength
	{
		get
		{
			return visibleAreaLength;
		}
		set
		{
			ContentLengthVisibleAreaLengthChange(contentLength, contentLength, visibleAreaLength, value);
		}
	}

    public Axes scrollAxes = Axes.YAxis;

    public GameObject contentContainer;
    public tk2dUIScrollbar scrollBar;
    public tk2dUIItem backgroundUIItem;
	
	[HideInInspector][SerializeField]
	private tk2dUILayout backgroundLayoutItem;
	/// <summary>
	/// The background's layout item, scrollable area will listen to this layout item reshaping call.
	/// Note : when area changed, it invokes ContentLengthVisibleAreaLengthChange, which make sure the content length is recalculated based
	///  on new visible area length, so that scrollbar immediately works with new visible length.
	/// </summary>
	public tk2dUILayout BackgroundLayoutItem
	{
		get 
		{
			return backgroundLayoutItem;
		}
		set
		{
			if (backgroundLayoutItem != value)
			{
				if (backgroundLayoutItem != null)
				{
					backgroundLayoutItem.OnReshape -= LayoutReshaped;	
				}
				backgroundLayoutItem = value;
				if (backgroundLayoutItem != null)
				{
					backgroundLayoutItem.OnReshape += LayoutReshaped;
				}
			}
		}
	}
	
	[SerializeField,HideInInspector]private tk2dUILayoutContainer contentLayoutContainer;
	/// <summary>
	/// The content's layout container, scrollable area will listen to this layout container's content changed call.
	/// Note : when content changed, it invoked ContentLengthVisibleAreaLengthChange, which make sure the content length is recalculated,
	///  so that scrollbar immediately works with new visible length.
	/// </summary>
	public tk2dUILayoutContainer ContentLayoutContainer
	{
		get 
		{
			return contentLayoutContainer;
		}
		set
		{
			if (contentLayoutContainer != value)
			{
				if (contentLayoutContainer != null)
				{
					contentLayoutContainer.OnChangeContent -= ContentLayoutChangeCallback;
				}
				contentLayoutContainer = value;
				if (contentLayoutContainer != null)
				{
					contentLayoutContainer.OnChangeContent += ContentLayoutChangeCallback;
				}
			}
		}
	}
	
    /// <summary>
    /// The GameObject that receives OnScroll messages 
    /// (Messages are sent via SendMessage. See documentation for more details)
    /// </summary>
    public GameObject SendMessageTarget 
	{ 
		get 
		{
			return backgroundUIItem != null?backgroundUIItem.sendMessageTarget:null;
		}
		set
		{
			if (backgroundUIItem != null && backgroundUIItem.sendMessageTarget != value)
			{
				backgroundUIItem.sendMessageTarget = value;
			}
		}
	}

	public string SendMessageOnSnapMethodName = string.Empty; // Method name to send onSnap
	public string SendMessageOnScrollMethodName = string.Empty; // Method name to send onScroll

    public float Value
    {
        get
        {
            return Mathf.Clamp01(percent);
        }
        set
        {
            value = Mathf.Clamp(value, 0.0f, 1.0f);   
            // Listeners and drag reset only run on a real change, but the scrollbar and content
            // are always refreshed.
            if (value != percent)
            {
				UnpressAllUIItemChildren();
                percent = value;
                if (OnScroll != null)
                {
                    OnScroll(this);
                }
				// An outside change to Value cancels any drag or swipe and detaches the input
				// handler.
				if (isBackgroundButtonDown || isSwipeScrollingInProgress)
				{
					if (tk2dUIManager.Instance__NoCreate != null)
					{
						tk2dUIManager.Instance.OnInputUpdate -= BackgroundOverUpdate;
					}
					isBackgroundButtonDown = false;
					isSwipeScrollingInProgress = false;					
				}
                TargetOnScrollCallback();
            }
			// update the scroll bar with new value
			if (scrollBar != null)
			{
				scrollBar.SetScrollPercentWithoutEvent(percent);
			}
			SetContentPosition();	// update content position event if percentage the same (if visible area changed, content position change)
        }
    }

	public void SetScrollPercentWithoutEvent(float newScrollPercent)
	{
		percent = Mathf.Clamp(newScrollPercent, 0.0f, 1.0f);
		UnpressAllUIItemChildren();
		if (scrollBar != null)
		{
			scrollBar.SetScrollPercentWithoutEvent(percent);
		}
		SetContentPosition();
	}

    private float percent;
    
    private static readonly Vector3[] boxExtents = new Vector3[]
    {
        new Vector3(-1,-1,-1), new Vector3(+1,-1,-1), new Vector3(-1,+1,-1), new Vector3(+1,+1,-1),
        new Vector3(-1,-1,+1), new Vector3(+1,-1,+1), new Vector3(-1,+1,+1), new Vector3(+1,+1,+1)
    };

    // Measure the content length from the mesh bounds of the content's active descendants.
    public float MeasureContentLength()
    {
        Vector3 initialMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        Vector3 initialMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3[] minMax = new Vector3[] { initialMin, initialMax };

        Transform rootTransform = contentContainer.transform;
        GetRendererBoundsInChildren(rootTransform.worldToLocalMatrix, minMax, rootTransform);

        // If no mesh was found the sentinels are untouched and the fallback length is used.
        if (minMax[0] != initialMin && minMax[1] != initialMax)
        {
            // The container origin is always included, so content sitting entirely on one side of
            // 0 still measures from 0.
            minMax[0] = Vector3.Min(minMax[0], Vector3.zero); // must include 0
            minMax[1] = Vector3.Max(minMax[1], Vector3.zero);
            return (scrollAxes == Axes.YAxis)?(minMax[1].y - minMax[0].y):(minMax[1].x - minMax[0].x);
        }

        Debug.LogError("Unable to measure content length");
        // The fallback is shorter than the visible area, so the scrollbar is hidden and swipe
        // stays off.
        return VisibleAreaLength * 0.9f;
    }

    private void OnEnable()
    {
        if (scrollBar != null)
        {
            scrollBar.OnScroll += ScrollBarMove;
        }
        if (backgroundUIItem != null)
        {
            backgroundUIItem.OnDown += BackgroundButtonDown;
            backgroundUIItem.OnRelease += BackgroundButtonRelease;
            backgroundUIItem.OnHoverOver += BackgroundButtonHoverOver;
            backgroundUIItem.OnHoverOut += BackgroundButtonHoverOut;
        }
        if (backgroundLayoutItem != null)
        {
            backgroundLayoutItem.OnReshape += LayoutReshaped;
        }
        if (contentLayoutContainer != null)
        {
            contentLayoutContainer.OnChangeContent += ContentLayoutChangeCallback;
        }

		// Snapping reads item positions from the layout container, so it is turned off without
		// one.
		if (allowSnap && contentLayoutContainer == null)
		{
			allowSnap = false;
			Debug.LogError("Allow snap disabled : Content LayoutContainer is null.");
		}
    }
    
    private void OnDisable()
    {
        if (scrollBar != null)
        {
            scrollBar.OnScroll -= ScrollBarMove;
        }
        if (backgroundUIItem != null)
        {
            backgroundUIItem.OnDown -= BackgroundButtonDown;
            backgroundUIItem.OnRelease -= BackgroundButtonRelease;
            backgroundUIItem.OnHoverOver -= BackgroundButtonHoverOver;
            backgroundUIItem.OnHoverOut -= BackgroundButtonHoverOut;
        }
        // Handlers added on the manager are removed here; Instance__NoCreate avoids creating a
        // manager during teardown.
        if (isBackgroundButtonOver)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnScrollWheelChange -= BackgroundHoverOverScrollWheelChange;
            }
            isBackgroundButtonOver = false;
        }
        if (isBackgroundButtonDown || isSwipeScrollingInProgress)
        {
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= BackgroundOverUpdate;
            }
            isBackgroundButtonDown = false;
            isSwipeScrollingInProgress = false;
        }

        if (backgroundLayoutItem != null)
        {
            backgroundLayoutItem.OnReshape -= LayoutReshaped;
        }
        if (contentLayoutContainer != null)
        {
            contentLayoutContainer.OnChangeContent -= ContentLayoutChangeCallback;
        }

        swipeCurrVelocity = 0.0f;
    }

    void Start()
    {
        UpdateScrollbarActiveState();
        // scale up the initially snapped item
        if (allowSnap && enableScale)
        {
            // Index must be valid for layoutItems; snapping needs a content container, checked in
            // OnEnable.
            contentLayoutContainer.layoutItems[snappedUILayoutItemIndex].gameObj.transform.localScale = new Vector3(scaleSelected, scaleSelected, scaleSelected);
            // It is the item that the next snap shrinks.
            snappedOldUILayoutItemIndex = snappedUILayoutItemIndex;
        }
    }

    private void BackgroundHoverOverScrollWheelChange(float mouseWheelChange)
    {
		// A positive wheel value moves to the previous item or scrolls up; a negative one moves
		// forward.
		if (mouseWheelChange > 0.0f)
		{
			if ( allowSnap )
			{
                GoToUILayoutItemIndex(snappedUILayoutItemIndex - 1);
			}
			else
			{
				if (scrollBar)
				{
					scrollBar.ScrollUpFixed();
				}
				else
				{
					// when using no scroll bar, at least attempt to scroll on fixed delta
					Value -= WITHOUT_SCROLLBAR_FIXED_SCROLL_WHEEL_PERCENT;
				}
			}
		}
		else if (mouseWheelChange < 0.0f)
        {
			if ( allowSnap )
			{
                GoToUILayoutItemIndex(snappedUILayoutItemIndex + 1);
			}
			else
			{
				if (scrollBar)
				{
					scrollBar.ScrollDownFixed();
				}
				else
				{
					// when using no scroll bar, at least attempt to scroll on fixed delta
					Value += WITHOUT_SCROLLBAR_FIXED_SCROLL_WHEEL_PERCENT;
				}
			}
        }
    }
	
	private void ScrollBarMove(tk2dUIScrollbar scrollBar)
	{
		Value = scrollBar.Value;
		// Scrollbar input takes over from any swipe in progress.
		isSwipeScrollingInProgress = false;
		if (isBackgroundButtonDown)
		{
			BackgroundButtonRelease();
		}
	}

    private Vector3 ContentContainerOffset
    {
        get
        {
            // Local x is negated so that a positive offset on either axis means content moved
            // toward its end; the setter applies the same flip, so get and set round-trip.
            return Vector3.Scale(new Vector3(-1, 1, 1), contentContainer.transform.localPosition);
        }
        set
        {
            contentContainer.transform.localPosition = Vector3.Scale(new Vector3(-1, 1, 1), value);
        }
    }

    private void SetContentPosition()
    {
        Vector3 pos = ContentContainerOffset;
	    // Offset runs from 0 at the top/left to contentLength - visibleAreaLength at the end,
	    // scaled by Value; e.g. content 5, visible 2, Value 0.5 gives offset 1.5. When the content
	    // is shorter than the area the result is negative and is held at 0.
	    float targetContentOffsetPosition = (contentLength - visibleAreaLength) * Value;
	    if (targetContentOffsetPosition < 0.0f)
	    {
		    targetContentOffsetPosition = 0.0f;
	    }
	
	    if (scrollAxes == Axes.XAxis)
	    {
		    pos.x = targetContentOffsetPosition;
	    }
	    else if (scrollAxes == Axes.YAxis)
	    {
		    pos.y = targetContentOffsetPosition;
	    }
        ContentContainerOffset = pos;
    }
	
	private void BackgroundButtonDown()
	{
		if (allowSwipeScrolling && contentLength > visibleAreaLength)
		{
			if (!isBackgroundButtonDown && !isSwipeScrollingInProgress)
			{
				tk2dUIManager.Instance.OnInputUpdate += BackgroundOverUpdate;
			}
			// Press and content start positions are recorded so later frames move content by the
			// total drag since the press.
			swipeScrollingPressDownStartLocalPos = transform.InverseTransformPoint(CalculateClickWorldPos(backgroundUIItem));
			swipePrevScrollingContentPressLocalPos = swipeScrollingPressDownStartLocalPos;
			
			swipeScrollingContentStartLocalPos = ContentContainerOffset;
			swipeScrollingContentDestLocalPos = swipeScrollingContentStartLocalPos;
			isBackgroundButtonDown = true;
			swipeCurrVelocity = 0.0f;
		}
	}

    private void UpdateClosestDestinationPosition()
    {
        float currentItemPosition = 0.0f;
        if (scrollAxes == Axes.XAxis)
        {
            currentItemPosition = swipeScrollingContentDestLocalPos.x;
        }
        else if (scrollAxes == Axes.YAxis)
        {
            // content will goes down when scrolling down
            currentItemPosition = swipeScrollingContentDestLocalPos.y;
        }
	
	    float closestPosition = 0.0f;
	    float closestDist = 0.0f;
	    bool lastFound = false;
	    for (int i = 0, iend = contentLayoutContainer.ItemCount; !lastFound && i < iend; i++)
	    {
		    tk2dUILayoutItem item = contentLayoutContainer.layoutItems[i];
		    float itemPosition = GetUILayoutItemDestPosition(item);
		
		    float dist = Mathf.Abs(currentItemPosition - itemPosition);
		    // Items are expected in position order: once distance starts to grow the loop stops
		    // early. Ties keep the earlier item.
		    if (i == 0 || dist < closestDist)
		    {
			    closestDist = dist;
			    closestPosition = itemPosition;
                snappedUILayoutItemIndex = i;
		    }
		    else if (dist > closestDist)
		    {
			    // distance is now getting bigger, can conclude no more distance getting closer
			    lastFound = true;
		    }
	    }
        
        snapContentDestLocalPos = closestPosition;
	
	    if (OnSnap != null)
	    {
		    OnSnap(this);
	    }
        TargetOnSnapCallback();
    }

    private void UpdateNextPreviousDestinationPosition()
    {
        float totalSwipeMag = 0.0f;
        if (scrollAxes == Axes.XAxis)
        {
            totalSwipeMag = swipeScrollingContentDestLocalPos.x - swipeScrollingContentStartLocalPos.x;
        }
        else if (scrollAxes == Axes.YAxis)
        {
            totalSwipeMag = swipeScrollingContentDestLocalPos.y - swipeScrollingContentStartLocalPos.y;
        }

        // minSwipeDist is a fraction of the visible length; with visible 2 and 0.001 the drag must
        // exceed 0.002 to change item. forceSwipeThreshold makes any nonzero drag count.
        float minDist = visibleAreaLength * minSwipeDist;
	    if (forceSwipeThreshold)
	    {
		    minDist = 0;
	    }
	
	    int virtualItemSnappedIndex = snappedUILayoutItemIndex;
        if (totalSwipeMag < -minDist)
        {
            // swiped to left
            virtualItemSnappedIndex--;
        }
        else if (totalSwipeMag > minDist)
        {
            // swiped to right
            virtualItemSnappedIndex++;
        }

	    // Clamped so a swipe past the first or last item stays on it; an empty container gives an
	    // index of -1 here.
	    snappedUILayoutItemIndex = Mathf.Clamp(virtualItemSnappedIndex, 0, contentLayoutContainer.ItemCount - 1);
        tk2dUILayoutItem snappedItem = contentLayoutContainer.layoutItems[snappedUILayoutItemIndex]; // get virtual item from virtualItemSnappedIndex
        snapContentDestLocalPos = GetUILayoutItemDestPosition(snappedItem);
        
	    if (OnSnap != null)
	    {
		    OnSnap(this);
	    }
        TargetOnSnapCallback();
    }

	private float GetUILayoutItemDestPosition(tk2dUILayoutItem item) 
	{
		float snapContentDestLocalPos = 0;
		if (snapAnchor == SnapAnchor.LeftOrTop)
		{
			if (scrollAxes == Axes.XAxis)
			{
				snapContentDestLocalPos = item.layout.transform.localPosition.x;
			}
			else if (scrollAxes == Axes.YAxis)
			{
				// content will goes down when scrolling down
				snapContentDestLocalPos = -item.layout.transform.localPosition.y;
			}
		}
		else if (snapAnchor == SnapAnchor.Middle)
		{
			if (scrollAxes == Axes.XAxis)
			{
				// Centres the item in the view: item midpoint minus half the visible length. The Y
				// branch negates y because content moves down as it scrolls down.
				snapContentDestLocalPos = ((item.layout.transform.localPosition.x + item.layout.transform.localPosition.x + item.layout.bMax.x) * 0.5f) - visibleAreaLength * 0.5f;
			}
			else if (scrollAxes == Axes.YAxis)
			{
				// content will goes down when scrolling down
				snapContentDestLocalPos = ((-item.layout.transform.localPosition.y - item.layout.transform.localPosition.y - item.layout.bMin.y) * 0.5f) - visibleAreaLength * 0.5f;
			}
		}
		else if (snapAnchor == SnapAnchor.RightOrBottom)
		{
			if (scrollAxes == Axes.XAxis)
			{
				// Aligns the item's far edge with the far edge of the view.
				snapContentDestLocalPos = item.layout.transform.localPosition.x + item.layout.bMax.x - visibleAreaLength;
			}
			else if (scrollAxes == Axes.YAxis)
			{
				// content will goes down when scrolling down
				snapContentDestLocalPos = - item.layout.transform.localPosition.y - item.layout.bMin.y - visibleAreaLength;
			}
		}
		return snapContentDestLocalPos;
	}

    public void GoToUILayoutItemIndex(int index) 
    {
        // Starts an animated snap with no drag: the shared input update runs the snap branch
        // because the button is marked up and swipe is marked in progress.
        snappedUILayoutItemIndex = Mathf.Clamp(index, 0, contentLayoutContainer.ItemCount - 1);
		tk2dUILayoutItem item = contentLayoutContainer.layoutItems[snappedUILayoutItemIndex];
		snapContentDestLocalPos = GetUILayoutItemDestPosition(item);

		// Subscribe only when not already subscribed, since both flags mean the update handler is
		// attached.
		if (!isBackgroundButtonDown && !isSwipeScrollingInProgress)
        {
			tk2dUIManager.Instance.OnInputUpdate += BackgroundOverUpdate;
        }
        isBackgroundButtonDown = false;
        swipeCurrVelocity = 0.0f;
        isSwipeScrollingInProgress = true;
		isSnapInProgress = true;
    }
	
	private void BackgroundOverUpdate()
	{
		if (isBackgroundButtonDown)
		{
			UpdateSwipeScrollDestintationPosition();
		}
		
		// check isSwipeScrollingInProgress afterwards, because UpdateSwipeScrollDestintationPosition can modify it
        if (isSwipeScrollingInProgress)
        {
		    // move
		
		    // Need to convert percentage into proper position
		    float newPercent = percent;
		    float currentItemPosition = 0.0f;
            if (scrollAxes == Axes.XAxis)
            {
                currentItemPosition = swipeScrollingContentDestLocalPos.x;
            }
            else if (scrollAxes == Axes.YAxis)
	        {
                // content will goes down when scrolling down
                currentItemPosition = swipeScrollingContentDestLocalPos.y;
            }
		    float topPos = 0.0f;
		    float bottomPos = contentLength - visibleAreaLength;
		
		    if (isBackgroundButtonDown)
		    {
			    // when not snap, give both top and bottom bounces
			
			
			    if (currentItemPosition < topPos)
			    {
				    // Rubber band past the top: each frame pulls the position back by overshoot /
				    // visibleAreaLength / 2, so with visible length 2 an overshoot of -0.4 moves
				    // to -0.3. The clamp stops it from crossing the edge.
				    currentItemPosition += - currentItemPosition / visibleAreaLength / 2.0f;
				    if (currentItemPosition > topPos)
				    {
					    currentItemPosition = topPos;
				    }
			    }
			    else if (currentItemPosition > bottomPos)
			    {
				    // Same rubber band past the bottom edge, pulling back toward bottomPos without
				    // overshooting it.
				    currentItemPosition -= (currentItemPosition - bottomPos) / visibleAreaLength / 2.0f;
				    if (currentItemPosition < bottomPos)
				    {
					    currentItemPosition = bottomPos;
				    }
			    }
			
                if (scrollAxes == Axes.XAxis)
                {
                    swipeScrollingContentDestLocalPos.x = currentItemPosition;
                }
                else if (scrollAxes == Axes.YAxis)
	            {
                    swipeScrollingContentDestLocalPos.y = currentItemPosition;
                }
                // Divides by contentLength - visibleAreaLength, which is zero when both are equal;
                // swipe only starts when content is longer, so this path expects a positive
                // divisor.
                newPercent = currentItemPosition / (contentLength - visibleAreaLength);
		    }
		    else
		    {
			    // get destination position from the snapped item position
                if (allowSnap)
                {
    			    // The snap target is picked once per release; isSnapInProgress keeps later
    			    // frames from re-picking while the content eases toward it.
    			    if (!isSnapInProgress)
    			    {
    				    if (snapMethod == SnapMethod.ClosestItem)
    				    {    				
    					    UpdateClosestDestinationPosition(); 
    				    }
    				    else if (snapMethod == SnapMethod.NextPreviousItem)
    				    {
    					    UpdateNextPreviousDestinationPosition();
    				    }
    				    isSnapInProgress = true;
    			    }
    			
    			    if (currentItemPosition != snapContentDestLocalPos)
    			    {
    				    float minDist = visibleAreaLength * minSwipeDist;
    				
    				    // SmoothDamp with minSwipeTime as smooth time; snapBackVelocity carries
    				    // state between frames and must be reset to 0 when the snap ends.
    				    currentItemPosition = Mathf.SmoothDamp(currentItemPosition, snapContentDestLocalPos, ref snapBackVelocity, minSwipeTime, float.PositiveInfinity, tk2dUITime.deltaTime);
					    if (scaleSelected != 1 && snappedOldUILayoutItemIndex != snappedUILayoutItemIndex && enableScale)
                        {
                            currentItem = contentLayoutContainer.layoutItems[snappedUILayoutItemIndex];
							float currentScale = Mathf.SmoothDamp(currentItem.gameObj.transform.localScale.x, scaleSelected, ref snapScaleVelocity, minSwipeTime, float.PositiveInfinity, tk2dUITime.deltaTime);
							currentItem.gameObj.transform.localScale = new Vector3(currentScale, currentScale, currentScale);

                            prevItem = contentLayoutContainer.layoutItems[snappedOldUILayoutItemIndex];
							// The previous item shrinks by the same amount the selected item
							// grows, so with scaleSelected 1.2 and currentScale = 1.1 the previous item is at
							// 1.1; both meet at their end values together.
							prevItem.gameObj.transform.localScale = new Vector3(scaleSelected - (currentScale-1), scaleSelected - (currentScale-1), scaleSelected - (currentScale-1));
                        }
    				    
                        // The snap ends when speed drops below visibleAreaLength * minSwipeDist,
                        // then jumps exactly onto the target so the next frame takes the end
                        // branch.
                        if (Mathf.Abs(snapBackVelocity) < minDist)
    				    {
    					    currentItemPosition = snapContentDestLocalPos;
    					    snapBackVelocity = 0.0f;
                            snapScaleVelocity = 0.0f;     // restore the scales once the scale animation stops
                            // currentItem and prevItem are only set in the scaling branch above,
                            // so this needs scaleSelected != 1 as well.
                            if (scaleSelected != 1 && snappedOldUILayoutItemIndex != snappedUILayoutItemIndex && enableScale)
                            {
                                currentItem.gameObj.transform.localScale = new Vector3(scaleSelected, scaleSelected, scaleSelected);
                                prevItem.gameObj.transform.localScale = new Vector3(1, 1, 1);
                            }
    				    }
    				    swipeCurrVelocity = 0.0f;
    			    }
    			    else
    			    {
    				    // end
    				    isSwipeScrollingInProgress = false;
    				    isSnapInProgress = false;
    				    tk2dUIManager.Instance.OnInputUpdate -= BackgroundOverUpdate;

					    // Recording the settled index here is what lets the next snap know which
					    // item to scale back down.
					    if (snappedOldUILayoutItemIndex != snappedUILayoutItemIndex)
                        {
					        snappedOldUILayoutItemIndex = snappedUILayoutItemIndex;
                        }
				    }
                }
                else
                {
                    // just swipe clamp at the edge
				    // Swiping should update the swipe curr velocity so that user can flick the area
				    float minDist = visibleAreaLength * 0.001f;
				
				    if (currentItemPosition < topPos || currentItemPosition > bottomPos)
				    {
					    float destination;
					    if (currentItemPosition < topPos)
					    {
						    destination = topPos;
					    }
					    else
					    {
						    destination = bottomPos;
					    }
					    currentItemPosition = Mathf.SmoothDamp(currentItemPosition, destination, ref snapBackVelocity, 0.05f, float.PositiveInfinity, tk2dUITime.deltaTime);
					
					    if (Mathf.Abs(snapBackVelocity) < minDist)
					    {
						    currentItemPosition = destination;
						    snapBackVelocity = 0.0f;
					    }
					    swipeCurrVelocity = 0.0f;
				    }
				    else if (swipeCurrVelocity != 0.0f)
				    {
					    // still on some momentum
					    currentItemPosition += (swipeCurrVelocity * tk2dUITime.deltaTime) * 20.0f;
					    if (swipeCurrVelocity > minDist ||
						    swipeCurrVelocity < -minDist)
					    {
						    swipeCurrVelocity = Mathf.Lerp(swipeCurrVelocity, 0.0f, tk2dUITime.deltaTime * 2.5f);
					    }
					    else
					    {
						    // no further distance
						    swipeCurrVelocity = 0.0f;
					    }
				    }
				    else
				    {
					    // end
					    isSwipeScrollingInProgress = false;
					    tk2dUIManager.Instance.OnInputUpdate -= BackgroundOverUpdate;
				    }
                }
			
                if (scrollAxes == Axes.XAxis)
                {
                    swipeScrollingContentDestLocalPos.x = currentItemPosition;
                }
                else if (scrollAxes == Axes.YAxis)
	            {
                    swipeScrollingContentDestLocalPos.y = currentItemPosition;
                }
                newPercent = currentItemPosition / (contentLength - visibleAreaLength);
		    }
		
		    if (newPercent != percent)
		    {
			    percent = newPercent;
                ContentContainerOffset = swipeScrollingContentDestLocalPos;

			    if (OnScroll != null)
			    {
				    OnScroll(this);
			    }
                TargetOnScrollCallback();
		    }
		
		    // update scrollbar
		    if (scrollBar != null)
		    {
			    float scrollbarPercentage = percent;
                if (scrollAxes == Axes.XAxis)
                {
                    scrollbarPercentage = ContentContainerOffset.x / (contentLength - visibleAreaLength);
                }
                else if (scrollAxes == Axes.YAxis)
	            {
                    scrollbarPercentage = ContentContainerOffset.y / (contentLength - visibleAreaLength);
                }
			    scrollBar.SetScrollPercentWithoutEvent(scrollbarPercentage);
		    }
        }
	}

	private void UpdateSwipeScrollDestintationPosition()
	{
        Vector3 pressPos = transform.InverseTransformPoint(CalculateClickWorldPos(backgroundUIItem));
        
        Vector3 delta = pressPos - swipeScrollingPressDownStartLocalPos;
        // Only the x delta is scaled, so SwipeVelocityMultiplier affects horizontal swipes only; x
        // is negated to match the flipped sign of ContentContainerOffset, so the content follows
        // the finger as the velocity below does.
        delta.x *= -SwipeVelocityMultiplier;

        float dragMag = 0.0f;
        if (scrollAxes == Axes.XAxis)
        {
            dragMag = delta.x;
            // Velocity is the press movement since the last frame; x is negated to match the
            // flipped sign of ContentContainerOffset.
            swipeCurrVelocity = -(pressPos.x - swipePrevScrollingContentPressLocalPos.x);
        } 
        else if (scrollAxes == Axes.YAxis)
        {
            dragMag = delta.y;
            swipeCurrVelocity = pressPos.y - swipePrevScrollingContentPressLocalPos.y;
        }

	    if (!isSwipeScrollingInProgress)
	    {
		    // A drag must pass a small threshold before it counts as a scroll; then child button
		    // presses are cleared so a drag does not also click.
		    if (Mathf.Abs(dragMag) > SWIPE_SCROLLING_FIRST_SCROLL_THRESHOLD)
		    {
			    // start scrolling
			    isSwipeScrollingInProgress = true;
			
			    // stop all button children
			    tk2dUIManager.Instance.OverrideClearAllChildrenPresses(backgroundUIItem);
			
		    }
	    }
	
	    if (isSwipeScrollingInProgress)
	    {
            Vector3 newContentPos = swipeScrollingContentStartLocalPos + delta;
            newContentPos.z = ContentContainerOffset.z;

            if (scrollAxes == Axes.XAxis)
            {
                newContentPos.y = ContentContainerOffset.y;
            }
            else if (scrollAxes == Axes.YAxis)
	        {
                newContentPos.x = ContentContainerOffset.x;
            }
            newContentPos.z = ContentContainerOffset.z;
            swipeScrollingContentDestLocalPos = newContentPos;
            swipePrevScrollingContentPressLocalPos = pressPos;
        }
	}

    private void BackgroundButtonRelease()
	{
		if (allowSwipeScrolling)
		{
			// When a swipe is under way, the input handler stays attached so momentum or snap can
			// finish after release.
			if (isBackgroundButtonDown && !isSwipeScrollingInProgress)
			{
				tk2dUIManager.Instance.OnInputUpdate -= BackgroundOverUpdate;
			}
			isBackgroundButtonDown = false;		
		}
    }
	
	private void BackgroundButtonHoverOver()
	{
		if (allowScrollWheel)
		{
			if (!isBackgroundButtonOver)
			{
				tk2dUIManager.Instance.OnScrollWheelChange += BackgroundHoverOverScrollWheelChange;
			}
			isBackgroundButtonOver = true;
		}
	}
	
	private void BackgroundButtonHoverOut()
    {
		if (isBackgroundButtonOver)
		{
            tk2dUIManager.Instance.OnScrollWheelChange -= BackgroundHoverOverScrollWheelChange;
        }
        isBackgroundButtonOver = false;
    }
	
	private Vector3 CalculateClickWorldPos(tk2dUIItem btn)
    {
        Vector2 pos = btn.Touch.position;
        Camera cameraToDraw = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // Depth is the distance from camera to button so the screen point lands on the button's
        // plane.
        Vector3 worldPos = cameraToDraw.ScreenToWorldPoint(new Vector3(pos.x, pos.y, btn.transform.position.z - cameraToDraw.transform.position.z));
        worldPos.z = btn.transform.position.z;
        return worldPos;
    }
	
	private void UpdateScrollbarActiveState()
	{
		// turns off the scrollbar when content length is the same as visible area length (doesn't need to scroll)
		bool useScrollBar = contentLength > visibleAreaLength;
		
		if (scrollBar != null && scrollBar.gameObject.activeSelf != useScrollBar)
		{
			tk2dUIBaseItemControl.ChangeGameObjectActiveState(scrollBar.gameObject, useScrollBar);
		}
	}

	private void ContentLengthVisibleAreaLengthChange(float prevContentLength, float newContentLength, 
													  float prevVisibleAreaLength, float newVisibleAreaLength)
	{
	    float percentage;
	    // prevent not a number, this is a common error when user not assign max height on GUITextBox
	    if (newContentLength - newVisibleAreaLength != 0.0f)
	    {
		    // Keeps the same absolute offset across a resize: old offset divided by the new scroll
		    // range; e.g. range 4 at 0.5 then range 8 gives 0.25.
		    percentage = ((prevContentLength - prevVisibleAreaLength) * Value) / (newContentLength - newVisibleAreaLength);
	    }
	    else
	    {
		    percentage = 0.0f; // it will goes to 0, the edge of content
	    }
	    contentLength = newContentLength;
        visibleAreaLength = newVisibleAreaLength;
        UpdateScrollbarActiveState();
	    Value = percentage;
	}

    private void UnpressAllUIItemChildren()
    {
    }
    
    #region SendMessage

    void TargetOnScrollCallback()
    {
        if (SendMessageTarget != null && SendMessageOnScrollMethodName.Length > 0)
        {
            SendMessageTarget.SendMessage(SendMessageOnScrollMethodName, this, SendMessageOptions.RequireReceiver);
        }
    }

    void TargetOnSnapCallback()
    {
        if (SendMessageTarget != null && SendMessageOnSnapMethodName.Length > 0)
        {
            SendMessageTarget.SendMessage(SendMessageOnSnapMethodName, this, SendMessageOptions.RequireReceiver);
        }
    }

    private static void GetRendererBoundsInChildren(Matrix4x4 rootWorldToLocal, Vector3[] minMax, Transform t)
    {
        MeshFilter mf = t.GetComponent<MeshFilter>();
        if (mf != null && mf.sharedMesh != null)
        {
            Bounds bounds = mf.sharedMesh.bounds;
            Matrix4x4 relativeXform = rootWorldToLocal * t.localToWorldMatrix;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = bounds.center + Vector3.Scale(bounds.extents, boxExtents[i]);
                Vector3 lp = relativeXform.MultiplyPoint(p);
                minMax[0] = Vector3.Min(minMax[0], lp);
                minMax[1] = Vector3.Max(minMax[1], lp);
            }
        }
        int iend = t.childCount;
        for (int i = 0; i < iend; i++)
        {
            Transform tchild = t.GetChild(i);
            if (tchild.gameObject.activeSelf)
            {
                GetRendererBoundsInChildren(rootWorldToLocal, minMax, tchild);
            }
        }
    }

    #endregion
    
    #region AutoUpdate

    private void LayoutReshaped(Vector3 dMin, Vector3 dMax)
    {
	    // Visible length grows by how far the layout's extent changed along the scroll axis.
	    VisibleAreaLength += scrollAxes == Axes.XAxis ? (dMax.x - dMin.x) : (dMax.y - dMin.y);
    }

    private void ContentLayoutChangeCallback()
    {
	    if (contentLayoutContainer != null)
	    {
		    Vector2 innerSize = contentLayoutContainer.GetInnerSize();
		    ContentLength = scrollAxes == Axes.XAxis ? innerSize.x : innerSize.y;
	    }
    }
    #endregion

    // Snap
    private float snapBackVelocity;
    private float snapScaleVelocity;

    private tk2dUILayoutItem currentItem;
    private tk2dUILayoutItem prevItem;
    
    // Swipe
    private float swipeCurrVelocity;
    
    public float SwipeVelocityMultiplier = 1f;
    public float minSwipeDist = 0.001f;	// the minimum dist percentage that user must drag/swipe before it counts as moving to next/prev item
    public float minSwipeTime;	// the amount of time it takes to make the swipe over
    public bool forceSwipeThreshold;
    private Vector3 swipeScrollingPressDownStartLocalPos = Vector3.zero;
    private Vector3 swipeScrollingContentStartLocalPos = Vector3.zero;
    private Vector3 swipeScrollingContentDestLocalPos = Vector3.zero;
    private Vector3 swipePrevScrollingContentPressLocalPos = Vector3.zero;
    private bool isSwipeScrollingInProgress;

    // Background Scroll
    private bool isBackgroundButtonDown;
    private bool isBackgroundButtonOver;
    
	public bool allowSwipeScrolling = true;
	public bool allowScrollWheel = true;

}
