/*
 * Before each cull, turns the camera's near plane into a plane through plane's position with a
 * downward world normal, by rewriting the third row of the projection.
 */
using UnityEngine;
[System.Serializable]

public class ObliqueNear : MonoBehaviour
{
    public Transform plane;

    public Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        // Camera-space point at the clip-space corner opposite the plane, chosen from the signs of
        // the plane's x and y.
        Vector4 q = projection.inverse * new Vector4(
            Mathf.Sign(clipPlane.x),
            Mathf.Sign(clipPlane.y),
            1.0f,
            1.0f);
        // Scales the plane so that this corner lands on the far plane; single-index access is
        // column-major, so indices 2, 6, 10 and 14 form the third row.
        Vector4 c = clipPlane * (2.0f / (Vector4.Dot(clipPlane, q)));
        // third row = clip plane - fourth row
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];

        return projection;
    }

    public void OnPreCull()
    {
        Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
        Vector3 cameraSpacePos = worldToCameraMatrix.MultiplyPoint(plane.position);
        Vector3 cameraSpaceNormal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        cameraSpaceNormal.Normalize();
        Vector4 cameraSpaceClipPlane = cameraSpaceNormal;
        // This w makes the plane pass through the transformed position.
        cameraSpaceClipPlane.w = -Vector3.Dot(cameraSpaceNormal, cameraSpacePos);
        // Update projection based on new clip plane
        camera.projectionMatrix = CalculateObliqueMatrix(projection, cameraSpaceClipPlane);
    }
}
