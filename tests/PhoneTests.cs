/*
 * Checks the VR scene. PhoneActivity.current.sensor decides before each load whether a sensor
 * exists, and Scenes.Look feeds it an orientation. BeeSensor on Head turns the head, places and
 * projects both eye cameras, and forwards phone messages, while WalkingController on Body toggles
 * walking from the gaze.
 */
using UnityEngine;
using Xunit;

public class PhoneTests : SceneTest
{
    static readonly Color Standing = new Color(1, 0, 0, 0.5f), Walking = new Color(0, 1, 0, 0.25f);

    BeeSensor Load(bool sensor = true)
    {
        PhoneActivity.current.sensor = sensor;
        Host.Load("VR");
        return Find<BeeSensor>("Head");
    }

    [Fact]
    public void SensorTurnsTheHeadAndEachEyeGetsItsPlaceAndOffCentreProjection()
    {
        Load().interaxial = 65;
        Scenes.Look(30, 20, 0);
        Host.Frame();
        Near(Quaternion.Euler(30, 20, 0), GameObject.Find("Head").transform.rotation);
        Camera left = Find<Camera>("LeftEye"), right = Find<Camera>("RightEye");
        // An interaxial of 65 puts each eye 0.0325 from centre in x, half of 65 divided by 1000,
        // at height 0.1.
        Near(new Vector3(-0.0325f, 0.1f, 0), left.transform.localPosition);
        Near(new Vector3(0.0325f, 0.1f, 0), right.transform.localPosition);
        Assert.Equal(1.73205, left.projectionMatrix[0, 0], 3);
        Assert.Equal(1.73205, right.projectionMatrix[1, 1], 3);
        // Element [0,2] is the horizontal off-centre shift, equal and opposite for the two eyes.
        Assert.Equal(0.05629, left.projectionMatrix[0, 2], 3);
        Assert.Equal(-0.05629, right.projectionMatrix[0, 2], 3);
        Assert.Equal(-1.0006, left.projectionMatrix[2, 2], 3);
        Assert.Equal(-0.60018, left.projectionMatrix[2, 3], 3);
        Assert.Equal(-1f, left.projectionMatrix[3, 2]);
    }

    [Fact]
    public void FollowedRotationIsComposedOutsideTheSensorsOncePerFrame()
    {
        BeeSensor head = Load();
        head.followRotation = new GameObject("Car");
        head.followRotation.transform.rotation = Quaternion.Euler(0, 90, 0);
        Scenes.Look(30, 0, 0);
        Frames(2);
        // The car's yaw is applied outside the sensor's pitch. After two frames the yaw is still
        // 90, not 180, so it is not added again each frame.
        Near(Quaternion.Euler(30, 90, 0), head.transform.rotation);
    }

    [Fact]
    public void WithoutASensorTheHeadDoesNotTurn()
    {
        BeeSensor head = Load(false);
        Scenes.Look(30, 0, 0);
        Host.Frame();
        // This is the identity rotation.
        Near(new Quaternion(0, 0, 0, 1), head.transform.rotation);
    }

    [Fact]
    public void ArrowKeysCalibrateTheInteraxial()
    {
        BeeSensor head = Load();
        Tap(KeyCode.UpArrow);
        Tap(KeyCode.UpArrow);
        Tap(KeyCode.DownArrow);
        Assert.Equal(1, head.interaxial);
    }

    [Fact]
    public void CrosshairSitsOnTheGazeFromTheEyes()
    {
        Load();
        Scenes.Look(0, 90, 90);
        Host.Frame();
        // Yaw 90 turns the gaze to +x, and roll 90 moves the eyes' 0.1 lift onto z, so a point 100
        // along the gaze lands at (100, 0, 0.1).
        Near(new Vector3(100, 0, 0.1f), GameObject.Find("Crosshair").transform.position);
    }

    class Receiver : MonoBehaviour
    {
        public string got = "";
        /// <summary>
        /// Each callback appends its own name, so got records the calls in order.
        /// </summary>
        void Magnet(string message) { got += "magnet "; }
        void Inserted(string message) { got += "inserted "; }
    }

    [Fact]
    public void MagnetAndNfcMessagesReachTheCallbacksThatAreSet()
    {
        Host.Register("Phone", () =>
        {
            Scenes.VR();
            BeeSensor head = Find<BeeSensor>("Head");
            (head.onMagnetCallback, head.onNFCInsertCallback) = ("Magnet", "Inserted");
            head.gameObject.AddComponent<Receiver>();
        });
        Host.Load("Phone");
        foreach (string message in new[] { "onMagnet", "onNFCInsert", "onNFCRemove" })
            PhoneActivity.current.Send(message);
        // No callback was set for onNFCRemove, so only two entries appear.
        Assert.Equal("magnet inserted ", Find<Receiver>("Head").got);
    }

    [Fact]
    public void LookingDownOverHalfASecondTogglesWalkingOnceAlongTheFlattenedGaze()
    {
        Load();
        WalkingController body = Find<WalkingController>("Body");
        Scenes.Look(60, 0, 0);
        Frames(20);
        // Twenty frames of looking down do not yet start walking.
        Assert.Equal(Standing, body.symbol.color);
        Frames(100);
        Assert.Equal(Walking, body.symbol.color);
        Vector3 before = body.transform.position;
        Host.Frame();
        // With its height dropped, the downward gaze points along +z, and one frame moves the body
        // by 10 × 0.5 / 60, about 0.083.
        Near(before + new Vector3(0, 0, 10 * 0.5f / 60), body.transform.position);
        Near(body.transform.position + new Vector3(0, 4.5f, 0), GameObject.Find("Character").transform.position);
        Scenes.Look(0, 0, 0);
        Host.Frame();
        Scenes.Look(60, 0, 0);
        Frames(40);
        // After a frame looking up, 40 frames down switch walking off, so the hold needed lies
        // between 20 and 40 frames.
        Assert.Equal(Standing, body.symbol.color);
    }
}
