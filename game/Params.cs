/*
 * Bundles 25 float settings into one object: a perfect X/Y/Z triple, a con X/Y/Z triple and a
 * rotateX value, plus position and rotation triples for the camera, a target camera and the ball.
 * The constructor only copies each argument into the property of the same name. It does no checks,
 * and every property stays settable afterwards, so holders of the same instance see each other's
 * changes.
 */
using UnityEngine;
public class Params
{
    /// <summary>
    /// Arguments are positional and all float, so a call must follow exactly this order. Swapping
    /// two neighbours compiles but stores each value in the wrong property.
    /// </summary>
    public Params(float perfectX, float perfectY, float perfectZ, float conX, float conY,float conZ,
        float rotateX, float cameraPositionX, float cameraPositionY, float cameraPositionZ,float cameraRotationX, 
        float cameraRotationY, float cameraRotationZ,
        float targetCameraPositionX, float targetCameraPositionY, float targetCameraPositionZ, float targetCameraRotationX,
        float targetCameraRotationY, float targetCameraRotationZ,
        float ballPositionX, float ballPositionY, float ballPositionZ, float ballRotationX, float ballRotationY, float ballRotationZ)
    {
        this.perfectX = perfectX;
        this.perfectY = perfectY;
        this.perfectZ = perfectZ;
        this.conX = conX;
        this.conY = conY;
        this.conZ = conZ;
        this.rotateX = rotateX;
        this.cameraPositionX = cameraPositionX;
        this.cameraPositionY = cameraPositionY;
        this.cameraPositionZ = cameraPositionZ;
        this.cameraRotationX = cameraRotationX;
        this.cameraRotationY = cameraRotationY;
        this.cameraRotationZ = cameraRotationZ;
        this.targetCameraPositionX = targetCameraPositionX;
        this.targetCameraPositionY = targetCameraPositionY;
        this.targetCameraPositionZ = targetCameraPositionZ;
        this.targetCameraRotationX = targetCameraRotationX;
        this.targetCameraRotationY = targetCameraRotationY;
        this.targetCameraRotationZ = targetCameraRotationZ;
        this.ballPositionX = ballPositionX;
        this.ballPositionY = ballPositionY;
        this.ballPositionZ = ballPositionZ;
        this.ballRotationX = ballRotationX;
        this.ballRotationY = ballRotationY;
        this.ballRotationZ = ballRotationZ;
    }
    public float perfectX { get; set; }
    public float perfectY { get; set; }
    public float perfectZ { get; set; }
    public float conX { get; set; }
    public float conY { get; set; }
    public float conZ { get; set; }
    /// <summary>
    /// rotateX is the only single value, and it sits between the con triple and the camera fields
    /// in both the parameter list and here.
    /// </summary>
    public float rotateX { get; set; }

    /// <summary>
    /// The camera, targetCamera and ball groups each list position X/Y/Z followed by rotation
    /// X/Y/Z, in the same order as their constructor parameters.
    /// </summary>
    public float cameraPositionX { get; set; }
    public float cameraPositionY { get; set; }
    public float cameraPositionZ { get; set; }

    public float cameraRotationX { get; set; }
    public float cameraRotationY { get; set; }
    public float cameraRotationZ { get; set; }

    public float targetCameraPositionX { get; set; }
    public float targetCameraPositionY { get; set; }
    public float targetCameraPositionZ { get; set; }

    public float targetCameraRotationX { get; set; }
    public float targetCameraRotationY { get; set; }
    public float targetCameraRotationZ { get; set; }

    public float ballPositionX { get; set; }
    public float ballPositionY { get; set; }
    public float ballPositionZ { get; set; }

    public float ballRotationX { get; set; }
    public float ballRotationY { get; set; }
    public float ballRotationZ { get; set; }
}
