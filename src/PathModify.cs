/*
 * Moves a mesh-based sprite along a looping list of points and chooses its directional frames by
 * writing a frame range into the mesh's second UV channel. Reset places the object at the first
 * point and prepares the first segment; it runs from Start, and from OnEnable when bResetOnEnable
 * is set. Update waits delay seconds, then moves a fixed distance per frame. ChangeSeq runs at
 * each point and picks the facing, the step count and the direction of the next segment. Motion is
 * counted in frames at a nominal 45 per second, not scaled by Time.deltaTime.
 */
using UnityEngine;
using System;

[Serializable]
public class PathModify : MonoBehaviour
{
    public pointInfo[] points;
    public float moveSpeed = 1f;        //unit per second
    public float delay = 3.0f;          //delay second at each node
    /// <summary>
    /// Set by ChangeSeq to 0 to 3 for moves along +x, -x, +z and -z. It is kept across zero-length
    /// segments so they choose that direction's second frame range.
    /// </summary>
    public int currentMoveDir;
    Vector3 moveDir = Vector3.zero;
    int currentPointIdx;
    bool isGlobalPosition;
    /// <summary>
    /// Zeroed only by Reset, so the wait before moving happens once after each reset, not at every
    /// point.
    /// </summary>
    float delay_timer;
    int moveSteps;
    int curMoveSteps;
    Mesh mesh;
    Material mat;

    public bool bAutoDisable;
    public bool bResetOnEnable;
    /// <summary>
    /// Each pair is written as the (x, y) of uv2. The first four pairs are used while moving, and
    /// the ones ending in 2 on segments whose next point sits on the current one.
    /// </summary>
    public Vector2 upIndex = new Vector2(16, 23);
    public Vector2 downIndex = new Vector2(0, 7);
    public Vector2 rightIndex = new Vector2(8, 15);
    public Vector2 leftIndex = new Vector2(24, 31);
    public Vector2 upIndex2 = new Vector2(48, 55);
    public Vector2 downIndex2 = new Vector2(32, 39);
    public Vector2 rightIndex2 = new Vector2(40, 47);
    public Vector2 leftIndex2 = new Vector2(56, 63);

    private const int GameFPS = 45;

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is reset in the
    /// inspector.
    /// </summary>
    void Reset()
    {
        if (points.Length > 0)
        {
            currentPointIdx = 0;
            if (isGlobalPosition)
            {
                this.transform.position = points[0].pos;
            }
            else
            {
                this.transform.localPosition = points[0].pos;
            }
        }

        moveSteps = 0;
        curMoveSteps = 0;
        currentMoveDir = 0;
        delay_timer = 0;

        // InitMeshUV must run before ChangeSeq, which writes the first frame range into the mesh.
        InitMeshUV();
        ChangeSeq();
    }

    void Start()
    {
        Reset();
    }

    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so with bResetOnEnable set Reset
    /// runs twice then, with the same result.
    /// </summary>
    void OnEnable()
    {
        if (bResetOnEnable)
        {
            Reset();
        }
    }

    void InitMeshUV()
    {
        MeshFilter meshf = this.gameObject.GetComponent<MeshFilter>();
        // MeshFilter.mesh gives this object its own mesh instance, so writing uv2 does not change
        // other objects that share the asset.
        mesh = meshf != null ? meshf.mesh : null;
        if (mesh == null)
        {
            Debug.LogError("CANNOT FIND MESH FILTER");
            this.enabled = false;
            return;
        }
    }

    void InitMaterial()
    {
        Renderer renderer = GetComponent<Renderer>();
        if (renderer == null)
        {
            this.enabled = false;
            return;
        }
        mat = renderer.material;
        if (mat == null)
        {
            this.enabled = false;
            return;
        }
    }

    /// <summary>
    /// Writes the same (x, y) into every vertex's uv2, so the whole mesh carries one frame range.
    /// </summary>
    void SetMeshUV(float x, float y)
    {
        if (mesh == null)
            return;

        Vector3[] vertices = mesh.vertices;
        Vector2[] uvs = new Vector2[vertices.Length];
        for (int i = 0; i < mesh.vertices.Length; i++)
        {
            uvs[i].Set(x, y);
        }
        mesh.uv2 = uvs;
    }

    void SetMaterialSheet(float x, float y)
    {
        mat.SetVector("_Sheet", new Vector4(x, y, 0, 0));
    }

    /// <summary>
    /// The facing comes from the larger of the x and z offsets to the next point: +x gives down, -x
    /// up, +z right and -z left, and on a tie the z branch wins. Example: from (0,0,0) to (2,0,1),
    /// xoffset 2 beats zoffset 1, so downIndex is used and the direction is 0.
    /// </summary>
    void ChangeSeq()
    {
        if (points.Length <= 0)
            return;
        int nextIndex = (currentPointIdx + 1) % points.Length;
        // If the next and current points are closer than 0.01, the previous direction is kept and
        // its second frame range is used.
        if (Vector3.Distance(points[nextIndex].pos, points[currentPointIdx].pos) <= 0.01)
        {
            if (currentMoveDir == 0)
            {
                SetMeshUV(downIndex2.x, downIndex2.y);
            }
            else if (currentMoveDir == 1)
            {
                SetMeshUV(upIndex2.x, upIndex2.y);
            }
            else if (currentMoveDir == 2)
            {
                SetMeshUV(rightIndex2.x, rightIndex2.y);
            }
            else
            {
                SetMeshUV(leftIndex2.x, leftIndex2.y);
            }
        }
        else
        {
            float xoffset = points[nextIndex].pos.x - points[currentPointIdx].pos.x;
            float zoffset = points[nextIndex].pos.z - points[currentPointIdx].pos.z;
            if (Mathf.Abs(xoffset) > Mathf.Abs(zoffset))
            {
                if (xoffset > 0)
                {
                    SetMeshUV(downIndex.x, downIndex.y);
                    currentMoveDir = 0;
                }
                else
                {
                    SetMeshUV(upIndex.x, upIndex.y);
                    currentMoveDir = 1;
                }
            }
            else
            {
                if (zoffset > 0)
                {
                    SetMeshUV(rightIndex.x, rightIndex.y);
                    currentMoveDir = 2;
                }
                else
                {
                    SetMeshUV(leftIndex.x, leftIndex.y);
                    currentMoveDir = 3;
                }
            }
        }

        // Segment length in frames is the larger of the point's duration and its travel time.
        // Example: a duration of 1 s and 3 units at speed 1 give 45 and 135, so 135. Update then
        // moves for 136 frames, stopping once curMoveSteps exceeds that count.
        int durationSteps = Mathf.FloorToInt(points[currentPointIdx].duration * GameFPS);     //单位帧
        float dist = Vector3.Distance(points[currentPointIdx].pos, points[nextIndex].pos);        //当前路口点到下一个路口点的距离        //单位米
        int moveStep = Mathf.FloorToInt(dist / moveSpeed * GameFPS);      //单位帧
        moveSteps = Mathf.Max(durationSteps, moveStep);
        curMoveSteps = 0;

        if (dist <= 0.01f)
        {
            // A zero direction keeps the object in place while the frames for a stationary segment
            // count down.
            moveDir = Vector3.zero;
        }
        else
        {
            moveDir = (points[nextIndex].pos - points[currentPointIdx].pos).normalized;        //定位移方向
        }
    }

    void Update()
    {
        if (points.Length <= 0)
            return;

        // ChangeSeq runs on the frame where delay_timer first passes delay. The timer then stays
        // above delay, so movement starts on the next frame and continues from then on.
        if (delay_timer <= delay)
        {
            delay_timer += Time.deltaTime;
            if (delay_timer > delay)
            {
                ChangeSeq();
            }
        }
        else
        {
            // Moves localPosition by moveSpeed/45 units per frame along moveDir, so the real speed
            // depends on the frame rate.
            transform.localPosition += moveDir * (1f / GameFPS * moveSpeed);    // per step
            curMoveSteps++;
            if (curMoveSteps > moveSteps)
            {
                currentPointIdx = (currentPointIdx + 1) % points.Length;
                // With bAutoDisable set, the object is deactivated on arriving at the last point,
                // and ChangeSeq still prepares the next segment. With a single point, index 0 is
                // the last one, so it deactivates after the first segment.
                if (currentPointIdx == points.Length - 1 && bAutoDisable)
                {
                    this.gameObject.SetActive(false);
                }
                ChangeSeq();
            }
        }
    }
}
