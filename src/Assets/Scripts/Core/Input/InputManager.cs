/*
 * Turns finger gestures into object selections and messages. Finger down and up callbacks keep a
 * finger count. The tap, long-press, drag, twist and pinch callbacks pick a target by raycasting
 * the touch point against layer masks chosen from the current menu and zoom state. They then
 * forward the gesture to that target with SendMessage, or pass it to the UI controller or to
 * character rotation. The handlers share selectedObject, draggableObject, the in-progress flags
 * and didDrag, so one handler can continue or end a gesture that another started; lifting the last
 * finger resets them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Assigned nowhere in this class; targets are held in selectedObject.
    /// </summary>
    private GameObject selectedGameObject;
    private Camera mainCamera;
    private Camera uiCamera;
    private UserInteraction userInteraction;
    private CharacterAnimation characterAnimation;
    /// <summary>
    /// Gets drags that hit no menu item and no paintable body part, and turns the character with
    /// them.
    /// </summary>
    private RotationManager3D characterRotationManager;
    
    /// <summary>
    /// Target of the current gesture, kept from its start until the gesture ends or every finger is
    /// lifted.
    /// </summary>
    private GameObject selectedObject;
    /// <summary>
    /// Draggable menu item found under the finger at drag start; it takes over as selectedObject if
    /// the drag heads upward.
    /// </summary>
    private GameObject draggableObject;
    
    private bool dragInProgress;
    private bool twistInProgress;
    private bool pinchInProgress;

    /// <summary>
    /// Goes up on each finger down and down on each finger up; OnTap and the multi-finger checks
    /// read it.
    /// </summary>
    private int numberOfFingers;
    
    /// <summary>
    /// The UI layer mask; only a mask exactly equal to this one is raycast through uiCamera.
    /// </summary>
    private int uiLayer = (1 << 14);
    /// <summary>
    /// The union of the five masks in layerMaskForPaint, so a tap can hit any body part whatever
    /// part is zoomed in.
    /// </summary>
    private int tapLayer = (1 << 25) | (1 << 26) | (1 << 27) | (1 << 28) | (1 << 29);
    private int draggableMenuItemLayer = (1 << 22);
    private int tappableMenuItemLayer = (1 << 23);
    
    /// <summary>
    /// Largest angle in degrees from straight up at which a drag off a draggable menu item picks
    /// that item up. Example: a move of (10, 20) is about 26.6 degrees off up, so it switches; (30,
    /// 10) is about 71.6 degrees, so it does not.
    /// </summary>
    private float dragAngle = 65f;
    /// <summary>
    /// A body-part drag paints when it lies within this many degrees of straight up or straight
    /// down; otherwise it rotates the character.
    /// </summary>
    private float paintAngle = 50f;
    /// <summary>
    /// Distance in screen units the finger must move from its start before the menu-item switch or
    /// the paint choice is made.
    /// </summary>
    private float minDragDistance = 5f;
    private bool inputEnabled = true;
    private bool isPainting = false;
    /// <summary>
    /// Set by OnLongPress so that a drag starting on an already selected object is kept rather than
    /// dropped.
    /// </summary>
    private bool longPressInProgress = false;

    /// <summary>
    /// OnTap reads and clears this; OnFingerDown resets it.
    /// </summary>
    private bool didDrag = false; // A flag to track whether we actually dragged or not (instead of tapped)
    
    /// <summary>
    /// Extra pickable layers for menu states that have their own items. ItemAtPosition adds
    /// tapLayer to them, and states missing here get no such pass.
    /// </summary>
    Dictionary<MenuState, int> layerMaskForState = new Dictionary<MenuState, int>()
    {
        { MenuState.Accessories, 1048576 },
        { MenuState.Headparts, 2097152 },
        { MenuState.Faceparts, 32768 },
        { MenuState.Stamps, 524288 }
    };
    
    /// <summary>
    /// Paintable layer of the body part that each zoom state shows; ItemAtPosition uses it only
    /// while a drag is in progress.
    /// </summary>
    Dictionary<GameState, int> layerMaskForPaint = new Dictionary<GameState, int>()
    {
        { GameState.ZoomedInHead, 1 << 25 },
        { GameState.ZoomedInBody, 1 << 26 },
        { GameState.ZoomedInLeftArm, 1 << 27 },
        { GameState.ZoomedInRightArm, 1 << 28 },
        { GameState.ZoomedInLegs, 1 << 29 }
    };

    /// <summary>
    /// Substring that a collider name must contain to count as the part zoomed in for each state;
    /// painting and stamp picking match against it.
    /// </summary>
    Dictionary<GameState, string> colliderNameForState = new Dictionary<GameState, string>()
    {
        { GameState.ZoomedInHead, "Head" },
        { GameState.ZoomedInBody, "Body" },
        { GameState.ZoomedInLeftArm, "ArmL" },
        { GameState.ZoomedInRightArm, "ArmR" },
        { GameState.ZoomedInLegs, "Leg" }
    };

    // Use this for initialization
    void Start()
    {
        // Gets the scene objects this class calls by their names, so those objects must exist when
        // Start runs.
        mainCamera = Camera.mainCamera;
        uiCamera = GameObject.Find("Camera").GetComponent<Camera>();
        userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
        characterRotationManager = gameObject.GetComponent<RotationManager3D>();
        characterAnimation = GameObject.Find("Character").GetComponent<CharacterAnimation>();
        selectedObject = draggableObject = null;
    }

    /// <summary>
    /// Each new touch starts without a long press or a drag, so a tap after it is no longer
    /// suppressed.
    /// </summary>
    void OnFingerDown(FingerDownEvent e)
    {
        numberOfFingers++;
        longPressInProgress = false;
        didDrag = false;
    }

    void OnFingerUp(FingerUpEvent e)
    {
        numberOfFingers--;

        // Only lifting the first finger stops a drag; lifting a second finger leaves a one-finger
        // drag running.
        if (e.Finger.Index == 0)
        {
            dragInProgress = false;
        }

        // Keeps the count from going negative when up events outnumber down events.
        if (numberOfFingers < 0)
        {
            Debug.Log("ERROR! numberOfFingers is less than zero!");
            numberOfFingers = 0;
        }

        // With no finger left, every gesture is over: the flags are cleared, a zoomed-in character
        // resumes animating unless a zoom is still running, and the target is told its drag and
        // gesture ended.
        if (numberOfFingers == 0)
        {
            dragInProgress = twistInProgress = pinchInProgress = isPainting = false;
            
            if (Game.gameState != GameState.GameStateGeneral && !characterAnimation.isZooming)
            {
                characterAnimation.ResumeAnimation();
            }
            
            if (selectedObject != null)
            {
                selectedObject.SendMessage("DragEnded", SendMessageOptions.DontRequireReceiver);
                selectedObject.SendMessage("GestureEnded", SendMessageOptions.DontRequireReceiver);
            }
            
            selectedObject = draggableObject = null;
        }
    }

    /// <summary>
    /// Chooses a tap target and delivers the tap. UI menu items are checked first, then the layered
    /// scene lookup. An empty tap while zoomed in returns to character editing, body colliders go
    /// to the UI controller, and any other hit receives a Tap message and may play a button sound.
    /// </summary>
    void OnTap(TapGesture e)
    {
        if (inputEnabled == false)
        {
            return;
        }

        // Taps are handled only once every finger is up.
        if (numberOfFingers > 0)
        {
            return;
        }

        // A tap that ends a drag, twist or pinch is swallowed once, and the flag is cleared for
        // the next touch.
        if (didDrag)
        {
            didDrag = false;
            return;
        }
        
        GameObject item = TappableMenuItemAtPosition(e.Position);
        
        if (item == null)
        {
            item = ItemAtPosition(e.Position);
        }
        
        if (item == null && Game.gameState != GameState.GameStateGeneral)
        {
            userInteraction.BackToEditCharacter(null);
        }
        else if (item != null && item.tag == "BodyColliders")
        {
            userInteraction.Tap(new TFTapEvent(e, item));
        }
        else if (item != null)
        {
            item.SendMessage("Tap", new TFTapEvent(e, item), SendMessageOptions.DontRequireReceiver);
        }
        
        if (item != null)
        {
            CheckButtonSound(item);
        }
                
        selectedObject = draggableObject = null;
    }

    /// <summary>
    /// Long press with at most one finger. It prefers a draggable menu item and falls back to a
    /// tappable one. The hit item becomes selectedObject and gets a LongPress message.
    /// </summary>
    private void OnLongPress(LongPressGesture e)
    {
        if (numberOfFingers > 1)
        {
            return;
        }
        
        // Tries the draggable layer first, because the tappable lookup also accepts draggable
        // items.
        GameObject item = DraggableMenuItemAtPosition(e.Position);
        
        if (!item)
        {
            item = TappableMenuItemAtPosition(e.Position);
        }

        if (item != null)
        {
            
            if (Game.menuState == MenuState.Stamps)
            {
                userInteraction.SwitchCurrentStamp();
            }
            
            longPressInProgress = true;
            selectedObject = item;
            // This send has no DontRequireReceiver option, so Unity reports an error if the item
            // has no LongPress method.
            item.SendMessage("LongPress", new TFLongPressEvent(e, item));
        }
    }
    
    /// <summary>
    /// One-finger drag handler. At the start it picks a target, and on later phases it sends the
    /// movement to a menu item, to a painted body part or to character rotation. It sets didDrag so
    /// OnTap can tell a drag from a tap, and at the end it sends the final Drag and GestureEnded
    /// messages.
    /// </summary>
    void OnDrag(DragGesture e)
    {

        if (inputEnabled == false)
        {
            return;
        }

        if (numberOfFingers > 1)
        {
            return;
        }
        
        if (e.Phase == ContinuousGesturePhase.Started)
        {
            isPainting = false;
            // Set before ItemAtPosition runs, because the paint-layer pass in that lookup only
            // runs while a drag is in progress.
            dragInProgress = true;

            if (selectedObject == null)
            {
                GameObject item = ItemAtPosition(e.Position);
                
                if (item != null)
                {
                    if (Game.menuState == MenuState.Stamps)
                    {
                        userInteraction.SwitchCurrentStamp();
                    }

                    selectedObject = item;
                    draggableObject = DraggableMenuItemAtPosition(e.Position);
                    
                }
            }
            else if (longPressInProgress == false)
            {
                dragInProgress = false;
            }
        }

        if (dragInProgress == false)
        {
            return;
        }
        
        // Check we perform the draggable menu item action switch
        if (e.Phase == ContinuousGesturePhase.Updated && selectedObject != null && !selectedObject.name.Contains("Wheel") && draggableObject != null && Vector2.Distance(e.Position, e.StartPosition) > minDragDistance)
        {
            // Check if draggable angle is less than what we need
            if (Vector2.Angle(Vector2.up, e.Position - e.StartPosition) < dragAngle)
            {
                selectedObject.SendMessage("GestureEnded", SendMessageOptions.DontRequireReceiver);
                selectedObject = draggableObject;
                draggableObject = null;
                selectedObject.SendMessage("DragStarted", new TFDragEvent(e, selectedObject));
            }
            else
            {
                draggableObject = null;
            }
        }

        // RELATING TO POSITIONING OF SCREEN -> rotate
        if (e.Phase != ContinuousGesturePhase.Updated || (e.DeltaMove.x != 0 || e.DeltaMove.y != 0))
        {
            if (!isPainting && Game.menuState == MenuState.GameStateGeneral && selectedObject != null && selectedObject.tag == "BodyColliders" && Vector2.Distance(e.Position, e.StartPosition) > minDragDistance)
            {
                // Evaluated only while isPainting is false, so once a drag is judged as painting
                // it stays painting until the gesture resets.
                isPainting = ShouldPaint(e);
            }

            // If we're dragging a menu item (not a body part)
            if (selectedObject != null && selectedObject.tag != "BodyColliders" && selectedObject.tag != "NonDraggable")
            {
                selectedObject.SendMessage("Drag", new TFDragEvent(e, selectedObject), SendMessageOptions.DontRequireReceiver);
                
                if (selectedObject.name == "Panel_ColorPicker")
                {
                    // A color-picker drag counts as a real drag only after more than 3 units of
                    // horizontal travel, so a short slide can still end as a tap.
                    if (Mathf.Abs(e.Position.x - e.StartPosition.x) < 3)
                    {
                        didDrag = false; // don't drag the character
                    }
                    else
                    {
                        didDrag = true;
                    }
                }
                else if (selectedObject.name == "WheelPivotButton" || selectedObject.name == "Button_Clear"
                    || selectedObject.name == "Button_Photo" || selectedObject.name == "Button_Stamps"
                    || selectedObject.name == "Button_Paint" || selectedObject.name == "Button_Faceparts"
                    || selectedObject.name == "Button_Back" || selectedObject.name == "Button_Pattern"
                    || selectedObject.name == "Button_Home")
                {
                    didDrag = false;
                }
                else if (selectedObject.name.Contains("WheelArm"))
                {
                    // Wheel arms use vertical travel with the same 3-unit threshold.
                    if (Mathf.Abs(e.Position.y - e.StartPosition.y) < 3)
                    {
                        didDrag = false;
                    }
                    else
                    {
                        didDrag = true;
                    }
                }
                else
                {
                    didDrag = true;
                }
            }
            else if (selectedObject != null && selectedObject.tag == "BodyColliders" && Game.menuState == MenuState.GameStateGeneral && isPainting && Game.gameState != GameState.GameStateGeneral && selectedObject.name.Contains(colliderNameForState[Game.gameState]) && selectedObject.tag != "NonDraggable")
            {
                selectedObject.SendMessage("Drag", new TFDragEvent(e, selectedObject), SendMessageOptions.DontRequireReceiver);
                didDrag = true;
            }
            else if (selectedObject == null || selectedObject.tag != "NonDraggable")
            {
                // selectedObject may be null here; horizontal travel over 3 units marks the
                // gesture as a drag.
                characterRotationManager.Drag(new TFDragEvent(e, selectedObject));
                
                if(Mathf.Abs(e.Position.x - e.StartPosition.x) > 3)
                {
                    didDrag = true;
                }
                else
                {
                    didDrag = false;
                }
            }
        }

        // END STATE FOR DRAG
        if (e.Phase == ContinuousGesturePhase.Ended)
        {
            // All gesture flags are cleared, so a twist or pinch still running is dropped as well.
            isPainting = dragInProgress = twistInProgress = pinchInProgress = false;

            if (selectedObject != null)
            {
                selectedObject.SendMessage("Drag", new TFDragEvent(e, selectedObject), SendMessageOptions.DontRequireReceiver);
                selectedObject.SendMessage("GestureEnded", SendMessageOptions.DontRequireReceiver);
                // didDrag is set only when a target existed, so an empty-space drag that moved 3
                // units or less can still be followed by a tap.
                didDrag = true;
            }

            selectedObject = null;
        }
    }
    
    /// <summary>
    /// Starts, continues and ends a twist on the object under the touch. If an object is already
    /// selected it keeps it and does not look again. Each phase with a target sends Twist and marks
    /// didDrag. At the end the selection is released only when no drag or pinch is still running.
    /// </summary>
    void OnTwist(TwistGesture e)
    {
        if (inputEnabled == false)
        {
            return;
        }

        // Start
        if (e.Phase == ContinuousGesturePhase.Started)
        {
            twistInProgress = true;
            
            // Unity's bool conversion treats a destroyed object as no selection.
            if (!selectedObject)
            {
                GameObject item = ItemAtPosition(e.Position);
                if (item != null)
                {
                    selectedObject = item;
                }
            }
        }

        if (!twistInProgress)
        {
            return;
        }

        if (selectedObject != null)
        {
            didDrag = true;
            selectedObject.SendMessage("Twist", new TFTwistEvent(e, selectedObject), SendMessageOptions.DontRequireReceiver);
        }

        //End
        if (e.Phase == ContinuousGesturePhase.Ended)
        {
            twistInProgress = false;
            
            if (!dragInProgress && !pinchInProgress)
            {
                if (selectedObject != null)
                {
                    selectedObject.SendMessage("GestureEnded", SendMessageOptions.DontRequireReceiver);
                }
                
                selectedObject = null;
            }
        }

    }
    
    /// <summary>
    /// Same pattern as OnTwist for pinches: the end releases the selection only when no drag or
    /// twist is still in progress.
    /// </summary>
    void OnPinch(PinchGesture e)
    {
        if (inputEnabled == false)
        {
            return;
        }

        // Start
        if (e.Phase == ContinuousGesturePhase.Started)
        {
            pinchInProgress = true;

            if (!selectedObject)
            {
                GameObject item = ItemAtPosition(e.Position);
                
                if (item != null)
                {
                    selectedObject = item;
                }
            }
        }

        if (!pinchInProgress)
        {
            return;
        }
        
        if (selectedObject != null)
        {
            didDrag = true;
            selectedObject.SendMessage("Pinch", new TFPinchEvent(e, selectedObject), SendMessageOptions.DontRequireReceiver);
        }
        
        //End
        if (e.Phase == ContinuousGesturePhase.Ended)
        {
            pinchInProgress = false;
            if (!dragInProgress && !twistInProgress)
            {
                if (selectedObject != null)
                {
                    selectedObject.SendMessage("GestureEnded", SendMessageOptions.DontRequireReceiver);
                }
                
                selectedObject = null;
            }
        }
    }


    /// <summary>
    /// Looks up the target layers in priority order and returns the first hit. First the UI through
    /// uiCamera, then the zoomed part's paint layer during a drag in the general menu, then the
    /// current menu state's mask combined with tapLayer, and last tapLayer alone.
    /// </summary>
    GameObject ItemAtPosition(Vector2 pos)
    {

        GameObject g = ItemAtPosition(pos, uiLayer);
        if(g != null)
        {
            return g;
        }
        
        if(Game.menuState == MenuState.GameStateGeneral && Game.gameState != GameState.GameStateGeneral && dragInProgress == true)
        {
            if((g = ItemAtPosition(pos, layerMaskForPaint[Game.gameState])) != null)
            {
                return g;
            }
        }
        
        if(layerMaskForState.ContainsKey(Game.menuState))
        {
            if((g = ItemAtPosition(pos, layerMaskForState[Game.menuState] | tapLayer)) != null)
            {
                return g;
            }
        }
        
        if ((g = ItemAtPosition(pos, tapLayer)) != null)
        {
            return g;
        }

        return null;
    }

    /// <summary>
    /// Raycasts 10 units from the touch point. The UI mask uses uiCamera and every other mask uses
    /// the main camera. Faceparts and Stamps get special picking only when the mask equals that
    /// state's mask combined with tapLayer, which is the call from the third pass above.
    /// </summary>
    GameObject ItemAtPosition(Vector2 pos, int layerMask)
    {
        Camera c = mainCamera;
        if(layerMask == uiLayer)
        {
            c = uiCamera;
        }

        if(Game.menuState == MenuState.Faceparts && layerMask == (layerMaskForState[Game.menuState] | tapLayer))
        {
            Ray ray = RayFromScreenPosition(pos, c);
            RaycastHit t = new RaycastHit();
            // The ray must first hit a tappable body layer, so face parts are only picked over the
            // character.
            if (!Physics.Raycast(ray, out t, 10, tapLayer))
            {
                return null;
            }
            
            RaycastHit h = new RaycastHit();
            if (Physics.Raycast(ray, out h, 10, layerMask) && h.collider && h.collider.gameObject) 
            {
                if (h.collider.gameObject.layer != 15)  // Facepart layer
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            
            // Picks among every face part on the ray. A part with a higher render queue wins
            // unless it is more than 0.02 units farther away; a lower or equal one wins only if it
            // is more than 0.02 units nearer. Example: with the current pick at 1.00, a
            // higher-queue hit at 1.01 replaces it, and one at 1.05 does not.
            RaycastHit[] hits = Physics.RaycastAll(ray, 10, layerMaskForState[Game.menuState]);
            
            if(hits.Length > 0)
            {
                RaycastHit closest = hits[0];
                
                foreach(RaycastHit h2 in hits)
                {
                    if(h2.collider.gameObject.renderer.material.renderQueue > closest.collider.gameObject.renderer.material.renderQueue)
                    {
                        if(h2.distance - closest.distance > 0.02f)
                        {
                            continue;
                        }
                        else
                        {
                            closest = h2;
                        }
                    }
                    else
                    {
                        if(h2.distance - closest.distance < -0.02f)
                        {
                            closest = h2;
                        }
                    }
                }
                
                return closest.collider.gameObject;
            }
        }
        else if(Game.menuState == MenuState.Stamps && layerMask == (layerMaskForState[Game.menuState] | tapLayer))
        {
            Ray ray = RayFromScreenPosition(pos, c);
            RaycastHit t = new RaycastHit();
            // As with face parts, the ray must also hit a tappable body layer.
            if (!Physics.Raycast(ray, out t, 10, tapLayer))
            {
                return null;
            }

            RaycastHit h = new RaycastHit();
            if (Physics.Raycast(ray, out h, 10, layerMask) && h.collider && h.collider.gameObject) 
            {
                if (h.collider.gameObject.layer != 19)
                {
                    return null;
                }

                // A stamp counts only if the collider stored as its previousCollider belongs to
                // the body part zoomed in now.
                if (!h.collider.gameObject.GetComponent<StampPaint>().previousCollider.name.Contains(colliderNameForState[Game.gameState]))
                {
                    return null;
                }
                
                return h.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
        else
        {
            RaycastHit h = new RaycastHit();
            Ray ray = RayFromScreenPosition(pos, c);
            if (Physics.Raycast(ray, out h, 10, layerMask) && h.collider && h.collider.gameObject) 
            { 
                return h.collider.gameObject;             
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Raycasts through uiCamera against the draggable menu layer only.
    /// </summary>
    GameObject DraggableMenuItemAtPosition(Vector2 pos)
    {
        RaycastHit h = new RaycastHit();
        Ray ray = RayFromScreenPosition(pos, uiCamera);
        if (Physics.Raycast(ray, out h, 10, draggableMenuItemLayer) && h.collider && h.collider.gameObject) 
        { 
            return h.collider.gameObject;             
        }
        
        return null;
    }
    
    GameObject TappableMenuItemAtPosition(Vector2 pos)
    {
        RaycastHit h = new RaycastHit();
        Ray ray = RayFromScreenPosition(pos, uiCamera);
        // Also accepts draggable items, so a tap or long press on one still finds it.
        if (Physics.Raycast(ray, out h, 10, tappableMenuItemLayer | draggableMenuItemLayer) && h.collider && h.collider.gameObject) 
        { 
            return h.collider.gameObject;             
        }
        
        return null;
    }

    // For debugging draggable menu items
    void DrawDebugRays(Vector2 pos, int layerMask)
    {
        Camera c = mainCamera;
        if(layerMask == uiLayer)
        {
            c = uiCamera;
        }

        RaycastHit h = new RaycastHit();
        Ray ray = RayFromScreenPosition(pos, c);
        if (Physics.Raycast(ray, out h, 10, layerMask) && h.collider && h.collider.gameObject)
        {
            Debug.DrawRay(ray.origin, h.point - ray.origin, Color.cyan);
        }
        else
        {
            Debug.DrawRay(ray.origin, ray.direction * 10, Color.magenta);
        }
    }
    
    Ray RayFromScreenPosition(Vector2 pos, Camera camera)
    {
        return camera.ScreenPointToRay(pos);
    }
    
    /// <summary>
    /// Stops new gestures and the UI camera's mouse and touch handling. The finger count,
    /// selectedObject and didDrag stay as they are, so finger tracking carries on.
    /// </summary>
    public void DisableInput()
    {
        inputEnabled = false;
        dragInProgress = false;
        pinchInProgress = false;
        twistInProgress = false;
        
        UICamera.eventHandler.useMouse = false;
        UICamera.eventHandler.useTouch = false;
    }

    /// <summary>
    /// Restores only the flag and the UI event sources; gestures begin again from their next
    /// Started phase.
    /// </summary>
    public void EnableInput()
    {
        inputEnabled = true;
        
        UICamera.eventHandler.useMouse = true;
        UICamera.eventHandler.useTouch = true;
    }
    
    private bool ShouldPaint(DragGesture e)
    {
        
        // Tests the drag vector against up and its reverse against up, so both upward and downward
        // strokes count. Example: (5, -20) is about 14 degrees from down, so it paints.
        if (Vector2.Angle(Vector2.up, e.Position - e.StartPosition) < paintAngle || Vector2.Angle(Vector2.up, e.StartPosition - e.Position) < paintAngle)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// The checks are independent ifs. Since an object has one tag, at most one tag clip plays, but
    /// a name match can play a second clip on top of it.
    /// </summary>
    private void CheckButtonSound(GameObject item)
    {
        if (item.tag == "UIButton")
        {
            Camera.main.audio.PlayOneShot(userInteraction.buttonUpClip);
        }
        if (item.tag == "ButtonStamps")
        {
            Camera.main.audio.PlayOneShot(userInteraction.menuButtonClip);
        }
        if (item.tag == "ButtonPaint")
        {
            Camera.main.audio.PlayOneShot(userInteraction.menuButtonClip);
        }
        if (item.tag == "ButtonFaceparts")
        {
            Camera.main.audio.PlayOneShot(userInteraction.menuButtonClip);
        }
        if (item.tag == "ButtonAccessories")
        {
            Camera.main.audio.PlayOneShot(userInteraction.menuButtonClip);
        }
        if (item.tag == "Button3DObjects")
        {
            Camera.main.audio.PlayOneShot(userInteraction.menuButtonClip);
        }
        if (item.name.Contains("ColorPickerButton"))
        {
            Camera.main.audio.PlayOneShot(userInteraction.colorPickerButtonClip);
        }
        if (item.name.Contains("WheelButton"))
        {
            Camera.main.audio.PlayOneShot(userInteraction.colorPickerButtonClip);
        }
    }
}
