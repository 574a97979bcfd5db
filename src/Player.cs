/*
 * Drives the single player rig. Each frame it reads keyboard and mouse input to pan within a
 * square, turn, and zoom the camera, and it handles clicks according to the current click mode,
 * which SetClickActionType and the Build methods change. In Build mode a highlight snaps to the
 * floor under the cursor and is tinted by whether the collision trackers report overlaps; a click
 * then charges the machine's cost and spawns it from the pool rising into place. Rotate and
 * Destroy act on clicked objects on layer 0. While the generator selection menu is open,
 * everything except Escape is ignored.
 */
using UnityEngine;
using Lean;

public class Player : GameObjectBase
{
    /// <summary>
    /// Click acts only on Build, Rotate and Destroy; the other values fall to its default branch
    /// and do nothing.
    /// </summary>
    public enum ClickActionTypes
    {
        Nothing,
        ChooseBuilding,
        Build,
        Destroy,
        Rotate,
        Move
    }

    /// <summary>
    /// Grid step for snapping: 1 rounds to whole units, 0.5 to halves. It must not be zero, because
    /// positions are divided by it.
    /// </summary>
    [SerializeField] float snapValue = 1f;
    [SerializeField] Transform tHighlight;
    [SerializeField] MeshRenderer mrHighlight;
    [SerializeField] Color cHighlightValid;
    [SerializeField] Color cHighlightInValid;
    /// <summary>
    /// Half-width of the square the rig may pan in; 25 keeps x and z within -25 to 25.
    /// </summary>
    [SerializeField] float bounds = 25f;
    /// <summary>
    /// Overlap checks for placement: the medium tracker is used for the Combiner, the small one for
    /// every other machine.
    /// </summary>
    [SerializeField] CollisionTracker collisionTrackerSmall;
    [SerializeField] CollisionTracker collisionTrackerMedium;

    static Player instance;
    static object singletonLock = new object();
    ClickActionTypes clickActionType = ClickActionTypes.Nothing;
    Camera camMain;
    Transform tCamMain;
    Vector3 selectionPosition;
    GameObject targetMachineToBuild;
    GameObject dropDownMenu;
    Ray uRay;
    RaycastHit hit;
    /// <summary>
    /// 0 is the nearest camera offset (0,2,-2) and 1 the farthest (0,10,-10); the value starts
    /// halfway.
    /// </summary>
    float zoomLerp = 0.5f;

    /// <summary>
    /// Keeps the first Player as the instance. A later duplicate removes only its own Player
    /// component; its game object stays.
    /// </summary>
    void Awake()
    {
        lock (singletonLock)
        {
            var objs = FindObjectsOfType<Player>();
            if (objs != null && objs.Length > 1 && instance != null && instance != this)
            {
                Debug.LogWarning("Destroying duplicate instance game object.", gameObject);
                Destroy(this);
            }
            else
            {
                instance = this;
            }
        }
    }

    /// <summary>
    /// Reparents the highlight to the rig's parent so it no longer moves and turns with the rig.
    /// Both trackers are set to call AdaptHighlight whenever their contacts change, which keeps the
    /// tint current.
    /// </summary>
    void Start()
    {
        camMain = Camera.main;
        tCamMain = camMain.transform;
        tHighlight.SetParent(transform.parent);
        collisionTrackerSmall.SetOnColliderWithChange(AdaptHighlight);
        collisionTrackerMedium.SetOnColliderWithChange(AdaptHighlight);
        dropDownMenu = GetUi.GetCanvasGroup("GeneratorSelection").gameObject;
    }

    public static Player Instance
    {
        get
        {
            return instance;
        }
    }

    public ClickActionTypes GetClickActionType
    {
        get
        {
            return clickActionType;
        }
    }

    //http://answers.unity3d.com/questions/458207/how-to-snap-position-to-grid.html
    Vector3 GetSnapPosition(Vector3 fromThis)
    {
        // Rounds each axis to the nearest multiple of snapValue. With 0.5, (1.3, 0, -0.8) becomes
        // (1.5, 0, -1). Halfway values round to even, so 2.5 with a snap of 1 gives 2.
        return new Vector3(
            Mathf.Round(fromThis.x / snapValue) * snapValue,
            Mathf.Round(fromThis.y / snapValue) * snapValue,
            Mathf.Round(fromThis.z / snapValue) * snapValue);
    }

    /// <summary>
    /// Resets all mode buttons to white, hides the delete banner and closes the build menu, then
    /// selects the new mode; picking the current mode again toggles it off to Nothing.
    /// </summary>
    public void SetClickActionType(ClickActionTypes target)
    {
        if (debugThis)
        {
            Debug.Log(string.Format("SetClickActionType ( target: {0} )", target));
        }
        bool priorChangeClickActionType = true;
        GetUi.GetImage("Build").color = Color.white;
        GetUi.GetImage("Rotate").color = Color.white;
        GetUi.GetImage("Delete").color = Color.white;
        GetUi.GetRectTransform("DeleteMode").gameObject.SetActive(false);
        CloseBuildMenu();
        switch (target)
        {
            case ClickActionTypes.ChooseBuilding:
                RectTransform rectBuildSelection = GetUi.GetRectTransform("BuildSelection");
                bool isOpen = rectBuildSelection.anchoredPosition.x > 0;
                if (clickActionType == target)
                {
                    isOpen = false;
                    priorChangeClickActionType = false;
                    clickActionType = ClickActionTypes.Nothing;
                }
                // The panel is tweened to x 0 only when its x is above 0. Otherwise, or on a
                // repeat pick, the mode becomes Nothing and the method returns before the final
                // assignment, so Build stays white.
                if (isOpen)
                {
                    TweenThis.TweenAnchoredPositionX(rectBuildSelection, 0, 0.25f, 0, Eases.easeInAndOut);
                }
                else
                {
                    clickActionType = ClickActionTypes.Nothing;
                    return;
                }
                if (priorChangeClickActionType)
                {
                    GetUi.GetImage("Build").color = Color.yellow;
                }
                break;
            case ClickActionTypes.Rotate:
                if (clickActionType == target)
                {
                    priorChangeClickActionType = false;
                    clickActionType = ClickActionTypes.Nothing;
                }
                if (priorChangeClickActionType)
                {
                    GetUi.GetImage("Rotate").color = Color.yellow;
                }
                break;
            case ClickActionTypes.Destroy:
                if (clickActionType == target)
                {
                    priorChangeClickActionType = false;
                    clickActionType = ClickActionTypes.Nothing;
                }
                // The delete banner is shown only when Destroy is being switched on; a repeat pick
                // leaves it hidden.
                GetUi.GetRectTransform("DeleteMode").gameObject.SetActive(priorChangeClickActionType);
                if (priorChangeClickActionType)
                {
                    GetUi.GetImage("Delete").color = Color.yellow;
                }
                break;
        }
        // Every target other than a repeat pick is recorded here. Values without a case, such as
        // Build, Move or Nothing, are set with all buttons left white.
        if (priorChangeClickActionType)
        {
            clickActionType = target;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GetUi.Pause();
        }

        // While the generator selection menu is active, movement, zoom, clicks and highlight
        // placement are all skipped; Escape above still pauses.
        if (dropDownMenu.activeInHierarchy)
        {
            return;
        }

        Move(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
        // "Indical", like the other axis names, must be defined in the Input Manager, since
        // GetAxis throws on an unknown name.
        Rotate(Input.GetAxis("Indical"));
        Zoom(Input.GetAxis("Mouse ScrollWheel"));

        // Presses over UI elements are left to the UI and never reach Click.
        if (Input.GetMouseButtonDown(0) && !GetUi.IsPointerOverGameObject)
        {
            Click();
        }

        PlaceHighlight();
    }

    /// <summary>
    /// Checks the machine's cost against current money without spending it. On too little money,
    /// CantButThis is called and the mode is unchanged. Money is charged only when Click places the
    /// machine, and Click checks it again.
    /// </summary>
    public void BuildGenerator()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("BuildGenerator"), gameObject);
        }
        Machine machineInfo = GetGame.GetMachineInfo("Generator");
        if (GetGame.GetMoney < machineInfo.costToBuild)
        {
            GetGame.CantButThis(machineInfo);
            return;
        }
        // Build mode is set directly, bypassing SetClickActionType, so the button colours and the
        // build panel are left as they are.
        targetMachineToBuild = machineInfo.source;
        clickActionType = ClickActionTypes.Build;
        AdaptHighlight();
    }

    /// <summary>
    /// Same flow as BuildGenerator, for the "Treadmill" machine.
    /// </summary>
    public void BuildTreadmill()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("BuildTreadmill"), gameObject);
        }
        Machine machineInfo = GetGame.GetMachineInfo("Treadmill");
        if (GetGame.GetMoney < machineInfo.costToBuild)
        {
            GetGame.CantButThis(machineInfo);
            return;
        }
        targetMachineToBuild = machineInfo.source;
        clickActionType = ClickActionTypes.Build;
        AdaptHighlight();
    }

    /// <summary>
    /// Same flow as BuildGenerator, for the "Combiner" machine, whose overlap test uses the medium
    /// tracker.
    /// </summary>
    public void BuildCombiner()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("BuildCombiner"), gameObject);
        }
        Machine machineInfo = GetGame.GetMachineInfo("Combiner");
        if (GetGame.GetMoney < machineInfo.costToBuild)
        {
            GetGame.CantButThis(machineInfo);
            return;
        }
        targetMachineToBuild = machineInfo.source;
        clickActionType = ClickActionTypes.Build;
        AdaptHighlight();
    }

    /// <summary>
    /// Same flow as BuildGenerator, for the "Seller" machine.
    /// </summary>
    public void BuildSeller()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("BuildSeller"), gameObject);
        }
        Machine machineInfo = GetGame.GetMachineInfo("Seller");
        if (GetGame.GetMoney < machineInfo.costToBuild)
        {
            GetGame.CantButThis(machineInfo);
            return;
        }
        targetMachineToBuild = machineInfo.source;
        clickActionType = ClickActionTypes.Build;
        AdaptHighlight();
    }

    /// <summary>
    /// Slides the build panel's anchored x to 250, which SetClickActionType's x &gt; 0 test then
    /// sees, and refreshes the highlight tint.
    /// </summary>
    public void CloseBuildMenu()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("CloseBuildMenu"), gameObject);
        }
        RectTransform rectBuildSelection = GetUi.GetRectTransform("BuildSelection");
        TweenThis.TweenAnchoredPositionX(rectBuildSelection, 250f, 0.25f, 0, Eases.easeInAndOut);
        AdaptHighlight();
    }

    /// <summary>
    /// Input is halved and not scaled by deltaTime, so full input moves the rig a fixed 0.5 units
    /// per frame along its own x and z.
    /// </summary>
    void Move(Vector2 direction)
    {
        direction /= 2f;
        transform.Translate(direction.x, 0, direction.y);
        // After moving, x and z are clamped to plus or minus bounds and y is forced to 0, keeping
        // the rig on the floor plane.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, bounds * -1f, bounds), 0, Mathf.Clamp(transform.position.z, bounds * -1f, bounds));
    }

    /// <summary>
    /// Subtracting turns the rig opposite to the axis sign, one degree per unit of input each
    /// frame.
    /// </summary>
    void Rotate(float direction)
    {
        transform.eulerAngles -= Vector3.up * direction;
    }

    //http://answers.unity3d.com/questions/499877/how-to-move-camera-in-and-out-on-a-mouse-wheel.html
    void Zoom(float direction)
    {
        // Scroll input is halved and negated, so scrolling up lowers zoomLerp and brings the
        // camera closer. For example, a scroll of 0.2 moves zoomLerp from 0.5 to 0.4.
        direction /= 2f;
        direction *= -1f; //It's a force like push back when holding it..
        zoomLerp += direction;
        zoomLerp = Mathf.Clamp(zoomLerp, 0, 1);
        // The camera's local position is lerped between the near and far offsets; at 0.4 it is (0,
        // 5.2, -5.2).
        tCamMain.transform.localPosition = Vector3.Lerp(new Vector3(0, 2, -2), new Vector3(0, 10, -10), zoomLerp);
    }

    /// <summary>
    /// The highlight snaps to the hit point only in Build mode and only when the cursor ray within
    /// 100 units hits layer 8. In every other case it is parked 10 units below.
    /// </summary>
    void PlaceHighlight()
    {
        if (clickActionType != ClickActionTypes.Build)
        {
            tHighlight.localPosition = Vector3.up * -10f;
        }
        else
        {
            uRay = camMain.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(uRay, out hit, 100f))
            {
                if (hit.transform.gameObject.layer == 8)
                {
                    tHighlight.position = GetSnapPosition(hit.point);
                }
                else
                {
                    tHighlight.position = Vector3.up * -10f;
                }
            }
            else
            {
                tHighlight.position = Vector3.up * -10f;
            }
        }
    }

    void Click()
    {
        if (debugThis)
        {
            Debug.Log(string.Format("Click"), gameObject);
        }
        uRay = camMain.ScreenPointToRay(Input.mousePosition);
        // Unlike PlaceHighlight's 100-unit ray, this raycast has no distance limit.
        if (Physics.Raycast(uRay, out hit))
        {
            switch (clickActionType)
            {
                case ClickActionTypes.Build:
                    // The machine is looked up by the prefab's name, so the source prefab's name
                    // must match its machine key.
                    Machine machineInfo = GetGame.GetMachineInfo(targetMachineToBuild.name);
                    if(GetGame.GetMoney < machineInfo.costToBuild)
                    {
                        GetGame.CantButThis(machineInfo);
                        return;
                    }
                    // Placement is refused while the tracker for this machine's footprint reports
                    // any overlap, the same test AdaptHighlight uses for the tint.
                    bool findColliders = false;
                    if (targetMachineToBuild.name == "Combiner")
                    {
                        findColliders = (collisionTrackerMedium.GetCollidingWith.Length > 0);
                    }
                    else
                    {
                        findColliders = (collisionTrackerSmall.GetCollidingWith.Length > 0);
                    }
                    if (findColliders)
                    {
                        GetGame.CantButThis(machineInfo);
                        return;
                    }
                    // Money and overlap are checked before the floor layer, so a click off the
                    // floor can still call CantButThis.
                    if (hit.transform.gameObject.layer != 8)
                    {
                        if (debugThis)
                        {
                            Debug.Log("Click | that is not on the floor layer", hit.transform.gameObject);
                        }
                        return;
                    }
                    GetGame.AddMoney(machineInfo.costToBuild * -1);
                    Vector3 clickedVector3 = GetSnapPosition(hit.point);
                    // The machine spawns at the snapped x and z but at y -3, rises to 0 over 0.25
                    // seconds, then wiggles once it lands.
                    selectionPosition = new Vector3(clickedVector3.x, -3, clickedVector3.z);
                    GameObject newMachine = LeanPool.Spawn(targetMachineToBuild, selectionPosition, Quaternion.identity, GetGame.GetDynamicParent).gameObject;
                    TweenThis.TweenPositionWorldY(newMachine, 0, 0.25f, 0, Eases.easeInAndOut,
                        delegate ()
                        {
                            TweenThis.WiggleScaleGrow(newMachine, 1.25f, 0.25f);
                        });
                    break;

                case ClickActionTypes.Rotate:
                    // Only layer-0 hits are rotated. A click is ignored while the object is
                    // already tweening; otherwise it adds a 90-degree turn over 0.25 seconds.
                    if (hit.transform.gameObject.layer != 0)
                    {
                        if (debugThis)
                        {
                            Debug.Log("Click | that is not a valid object to destroy", hit.transform.gameObject);
                        }
                        return;
                    }
                    if (!TweenThis.IsThisTweening(hit.transform.gameObject))
                    {
                        TweenThis.TweenRotateAround(hit.transform.gameObject, Vector3.up, 90, 0.25f, 0, Eases.easeInAndOut);
                    }
                    break;

                case ClickActionTypes.Destroy:
                    if (hit.transform.gameObject.layer != 0)
                    {
                        if (debugThis)
                        {
                            Debug.Log("Click | that is not a valid object to destroy", hit.transform.gameObject);
                        }
                        return;
                    }
                    // Destroy is one-shot: after one object is despawned, the banner, button
                    // colour and mode are reset to Nothing.
                    LeanPool.Despawn(hit.transform.gameObject);
                    GetUi.GetRectTransform("DeleteMode").gameObject.SetActive(false);
                    GetUi.GetImage("Delete").color = Color.white;
                    clickActionType = ClickActionTypes.Nothing;
                    break;

                default:
                    if (debugThis)
                    {
                        Debug.Log(string.Format("Click | no support for a clickActionType of: {0}", clickActionType), gameObject);
                    }
                    break;
            }
        }
        else
        {
            if (debugThis)
            {
                Debug.Log("Click | you didn't click anything!", gameObject);
            }
        }
    }

    /// <summary>
    /// Tints the highlight with the invalid colour when the tracker for the chosen machine reports
    /// overlaps, and with the valid colour otherwise. Until a Build method has chosen a machine,
    /// calls from CloseBuildMenu or tracker changes only log and return.
    /// </summary>
    void AdaptHighlight()
    {
        if (!targetMachineToBuild)
        {
            Debug.Log("bleh", gameObject);
            return;
        }
        if (debugThis)
        {
            Debug.Log("AdaptHighlight", gameObject);
        }
        bool findColliders = false;
        if(targetMachineToBuild.name == "Combiner")
        {
            findColliders = (collisionTrackerMedium.GetCollidingWith.Length > 0);
        }
        else
        {
            findColliders = (collisionTrackerSmall.GetCollidingWith.Length > 0);
        }
        mrHighlight.material.color = findColliders ? cHighlightInValid : cHighlightValid;
    }
}
