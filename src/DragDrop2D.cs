/*
 * Drags a tool with the pointer and grows a LineRenderer while the tool's local position lies
 * strictly inside the rectangle set by the BL and TR children of lineDrawArea. OnMouseDown stores
 * the grab offset. OnMouseDrag moves the tool and starts or extends the line, or clears the point
 * list when outside the rectangle. OnMouseUp clears the list and returns the tool to
 * GameManager.Instance.old_pos. Entering the rectangle starts the cream sound and dust particles,
 * and leaving or releasing stops them. Setting create_line to true blocks grabbing and dragging.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragDrop2D : MonoBehaviour
{

    public GameObject line;
    public GameObject lineParent;
    public GameObject startingPoint;
    public GameObject lineDrawArea;
    private LineRenderer lineRenderer;
    private Camera thisCamera;
    private int lineCount;

    public float startWidth = 1f;
    public float endWidth = 1f;
    public float threshold = 0.001f;

    private GameObject currLine;
    private bool isDrawLine;

    List<Vector3> linePoints = new List<Vector3>();
    /// <summary>
    /// Starts far from any real point so the first sample passes the distance threshold.
    /// </summary>
    Vector3 lastPos = Vector3.one * float.MaxValue;

    Vector3 offset;

    Vector3 BL;
    Vector3 TR;

    /// <summary>
    /// True once a line has been started for the current stay inside the rectangle. Leaving the
    /// rectangle or releasing clears it, so the next entry creates a new line object.
    /// </summary>
    bool initLine;

    public bool create_line;

    private void Awake()
    {
        thisCamera = Camera.main;
    }

    void Start()
    {

        // The corner markers are read once as local positions, so moving them later has no effect
        // on the bounds.
        BL = lineDrawArea.transform.Find("BL").transform.localPosition;
        TR = lineDrawArea.transform.Find("TR").transform.localPosition;

        create_line = false;
    }

    public void OnMouseDown()
    {
        if (create_line)
            return;

        // This is the point 10 units in front of the camera under the pointer; keeping the
        // difference lets the tool follow without its pivot jumping to the pointer.
        offset = gameObject.transform.position 
            - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));

        if (gameObject.transform.position.x > BL.x)
            if (gameObject.transform.position.y > BL.y)
                if (gameObject.transform.position.x < TR.x)
                    if (gameObject.transform.position.y < TR.y)
                    {

                    }
    }

    void DrawLine()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos.z = thisCamera.nearClipPlane;

        Vector3 currentPos;
        // In the 6GrassScreen scene the line follows the object named Car; elsewhere it follows
        // startingPoint, not the pointer.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6GrassScreen")
        {
            currentPos = GameObject.Find("Car").transform.position;
        }
        else
        {
            currentPos = startingPoint.transform.position;

        }
       

        float distance = Vector3.Distance(lastPos, currentPos);

        // Samples closer than threshold to the last kept point are dropped; with 0.001, a tool
        // that has not moved adds nothing.
        if (distance <= threshold)
            return;

        // lastPos survives ResetLine, so after re-entering, the first sample is still compared
        // with the last point kept before the reset.
        lastPos = currentPos;

        if (linePoints == null)
            linePoints = new List<Vector3>();

        linePoints.Add(currentPos);

        if (isDrawLine)
            UpdateLine();
    }
    public void OnMouseDrag()
    {
        if (create_line)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
        transform.position = Camera.main.ScreenToWorldPoint(mousePos) + offset;

        if (gameObject.transform.localPosition.x > BL.x)
            if (gameObject.transform.localPosition.y > BL.y)
                if (gameObject.transform.localPosition.x < TR.x)
                    if (gameObject.transform.localPosition.y < TR.y)
                    {
                        // Only the first in-rectangle drag frame creates the line and starts sound
                        // and dust; later frames only add points.
                        if (!initLine)
                        {
                            InitLine();
                            initLine = true;

                            if (GameObject.Find("cream_s"))
                            {
                                GameObject.Find("cream_s").GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                               print("Cream Sound Missing");
                            }

                            if (GameObject.Find("DustParti"))
                                GameObject.Find("DustParti").GetComponent<ParticleSystem>().Play();
                        }
                        DrawLine();
                        return;
                    }



        // Reached only when the tool is outside the rectangle; the point list empties while the
        // drawn line object stays under lineParent.
        ResetLine();
        initLine = false;

        if (GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }

        if (GameObject.Find("DustParti"))
            GameObject.Find("DustParti").GetComponent<ParticleSystem>().Stop();
    }

    public void OnMouseUp()
    {
        ResetLine();
        initLine = false;
        // The tool snaps back to the stored position, and the drawn line is left in place.
        transform.localPosition = GameManager.Instance.old_pos;

        if (GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }

        if (GameObject.Find("DustParti"))
            GameObject.Find("DustParti").GetComponent<ParticleSystem>().Stop();
    }

    void InitLine()
    {
        // Each call makes a new line instance under lineParent and leaves earlier instances
        // untouched.
        currLine = Instantiate(line);

        currLine.transform.SetParent(lineParent.transform);

        lineRenderer = currLine.GetComponent<LineRenderer>();

        // Index 0 is seeded with startingPoint, but UpdateLine overwrites it with the first kept
        // point because copying restarts at lineCount 0.
        lineRenderer.SetPosition(0, startingPoint.transform.position);

        isDrawLine = true;
    }

    void UpdateLine()
    {
        if (lineRenderer)
        {
            lineRenderer.startWidth = startWidth;
            lineRenderer.endWidth = endWidth;

            // With lineCount 3 and a fourth point added, positionCount becomes 4 and only index 3
            // is written.
            lineRenderer.positionCount = linePoints.Count;

            for (int i = lineCount; i < linePoints.Count; i++)
            {
                lineRenderer.SetPosition(i, linePoints[i]);
            }

            lineCount = linePoints.Count;
        }
    
    }
    /// <summary>
    /// Clears only bookkeeping; lineRenderer still refers to the last line, whose positions stay as
    /// drawn.
    /// </summary>
    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
