/*
 * Draws freehand lines with the left mouse button. A press creates a new line object under
 * lineParent. Each held frame appends the pointer's world position at the near clip plane once it
 * has moved more than threshold. Release clears the point list so the next press starts a new
 * line, and earlier lines stay.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public GameObject line;
    public GameObject lineParent;
    private LineRenderer lineRenderer;
    private Camera thisCamera;
    private int lineCount;

    public float startWidth = 1f;
    public float endWidth = 1f;
    public float threshold =0.001f;

    private List<Vector3> linePoints = new List<Vector3>();
    private GameObject currLine;
    private bool isDrawLine;

    /// <summary>
    /// Starts at an extreme value so the first sample passes threshold; ResetLine does not restore
    /// it.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;

    private void Awake()
    {
        thisCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    { 
        
        if (Input.GetMouseButtonDown(0)) {

            
            currLine = Instantiate(line);

            currLine.transform.SetParent(lineParent.transform);

            lineRenderer=currLine.GetComponent<LineRenderer>();

            // Input.mousePosition has z 0 here, so this seed is converted at zero depth;
            // UpdateLine later overwrites index 0 with the first kept point.
            lineRenderer.SetPosition(0, Camera.main.ScreenToWorldPoint(Input.mousePosition));
            
            isDrawLine = true;
        }

        if (Input.GetMouseButton(0)) {

            Vector3 mousePos = Input.mousePosition;
            mousePos.z =thisCamera.nearClipPlane;

            Vector3 currentPos = thisCamera.ScreenToWorldPoint(mousePos);

            float distance=Vector3.Distance(lastPos, currentPos);

            if (distance <= threshold)
                return;

            lastPos = currentPos;

            if (linePoints == null)
                linePoints = new List<Vector3>();

            Debug.Log(currentPos); 

            linePoints.Add(currentPos);

            if(isDrawLine)
                 UpdateLine();
        }

        if (Input.GetMouseButtonUp(0))
        {
            ResetLine();
        }

    }

    void UpdateLine()
    {
        lineRenderer.startWidth = startWidth;
        lineRenderer.endWidth = endWidth;

        lineRenderer.positionCount = linePoints.Count;

        // Only points added since the last call are copied, starting at lineCount.
        for (int i = lineCount; i < linePoints.Count; i++)
        {
            lineRenderer.SetPosition(i, linePoints[i]);
        }

        lineCount = linePoints.Count;

    }

    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }

}
