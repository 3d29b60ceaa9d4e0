// The hoop's effects, the iOS bridge (the Android banner is in the home page tests), the string encryption.
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    /// <summary>
    /// The net mesh's current vertices, compared against a copy taken at rest.
    /// </summary>
    static Vector3[] Net() => Find("Net").GetComponent<MeshFilter>().mesh.vertices;

    [Fact]
    public void IntoHuanArmsIntoTheNetSwingsBackAndTheRimWobblesWhenHit()
    {
        Do("wait 1", "tap ToulanjiBtn", "wait 2.2");
        var into = Find("Into").GetComponent<BoxCollider>();
        Vector3[] rest = Net();
        // The Into trigger starts disabled. A straight flick arms it, pulls the first net vertex
        // down more than 0.05, and disarms it again.
        Assert.False(into.enabled);
        Do("swipe 240 196 240 400 0.15");
        Until(() => into.enabled, 1);
        Until(() => Net()[0].y < rest[0].y - 0.05f, 1);
        Until(() => !into.enabled, 1);
        Do("wait 3");
        // 3 s later every vertex is back within 0.01 of its rest place.
        Assert.True(Net().Zip(rest, Vector3.Distance).Max() < 0.01f);
        var rim = Find("LanHuan").transform;
        // A sideways flick strikes the rim, which tilts and is level again after 1 s.
        Do("swipe 240 196 340 400 0.15");
        Until(() => rim.rotation.x != 0, 2);
        Do("wait 1");
        Assert.Equal(0, rim.rotation.x);

        // The contest scene's rim is turned 180° about y. After a wobble it keeps that yaw, with x
        // back to 0.
        Host.Boot(data);
        Do("wait 1", "tap ThreePointBtn", "wait 0.5", "tap PlayToComputerBtn", "wait 2.5", "swipe 240 300 240 560 0.15");
        var lanhuan = Find("LanHuan").transform;
        Until(() => lanhuan.rotation.x != 0, 2);
        Do("wait 1");
        Assert.Equal(Quaternion.Euler(0, 180, 0).y, lanhuan.rotation.y, 4);
        Assert.Equal(0, lanhuan.rotation.x);
    }

    [Fact]
    public void TheIosBridgeCallsTheNativeCodeOnAnIPhoneAndSkipsItInTheMacEditor()
    {
        // The iOS run prints the machine's architecture as the model and fr from the LANG locale,
        // then shows and hides the banner.
        string model = RuntimeInformation.OSArchitecture == Architecture.X64 ? "x86_64" : "aarch64";
        Assert.Contains($"model: {model}\nlanguage: fr\n[ios] admob banner shown\n[ios] admob banner hidden\n", Run("fr_FR.UTF-8", "ios"));
        // On the Mac editor platform the bridge returns null and showing the banner must raise no
        // engine error.
        Application.platform = RuntimePlatform.OSXEditor;
        Assert.Null(iOSTools.GetDevicesModel());
        Assert.Null(iOSTools.GetLanguage());
        GoogleAdmobView.showAdmob();
    }

    [Fact]
    public void StringEncryptionRoundTripsWithAKeyAndWithTheDeviceId()
    {
        // Without a key the device id is used, so its ciphertext differs from the one made with
        // "key". A wrong key or input that is not base64 yields text starting "Wrong Input.".
        string secret = StringEncryption.Encrypt("high score 42", "key");
        Assert.NotEqual("high score 42", secret);
        Assert.Equal("high score 42", StringEncryption.Decrypt(secret, "key"));
        Assert.StartsWith("Wrong Input.", StringEncryption.Decrypt(secret, "another key"));
        Assert.NotEqual(secret, StringEncryption.Encrypt("high score 42"));
        Assert.Equal("high score 42", StringEncryption.Decrypt(StringEncryption.Encrypt("high score 42")));
        Assert.StartsWith("Wrong Input.", StringEncryption.Decrypt("not base64!"));
    }
}
