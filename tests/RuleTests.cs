/*
 * Tests for a driving game's controls, level locks, end-of-game dialogs and timer, and for a
 * stored-block DEFLATE encoder. Each game test first resets player state or loads a level, then
 * sets the platform, input or stored prefs. It steps frames or time through Player and checks
 * components that Host looks up by object name. Each encoder test writes blocks through
 * CopyEncoder into an OutputBuffer over a fixed byte array. Most of them then decode the bytes
 * with DeflateStream to show the stream is valid.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
	static GameController Game { get { return Host.Get<GameController>("UiCamera"); } }

	/// <summary>
	/// Reads the motor torque of the truck's third wheel, which the Gas pedal sets.
	/// </summary>
	static float GasTorque() { return Host.Get<CarController>("Truck").wheels[2].GetComponent<WheelCollider>().motorTorque; }

	/// <summary>
	/// Projects the named object's world position through the UI camera, so touches and the mouse
	/// can be placed on it.
	/// </summary>
	static Vector3 ScreenPoint(string name) { return Host.Get<Camera>("UiCamera").WorldToScreenPoint(Host.Get(name).transform.position); }

	[Theory]
	[InlineData(RuntimePlatform.Android, true, 300f)]
	[InlineData(RuntimePlatform.Android, false, 0f)]
	[InlineData(RuntimePlatform.WindowsEditor, false, 300f)]
	public void PedalsReadTouchesOnPhonesAndTheMouseOnEditors(RuntimePlatform platform, bool touch, float torque)
	{
		// Reset comes before setting the platform, so no input or prefs from an earlier test carry
		// over.
		Player.Reset();
		Application.platform = platform;
		Host.Load(2);
		if (touch)
			Host.Touch(ScreenPoint("Gas"), TouchPhase.Began);
		else
			Host.Press(Host.Get("Gas"));
		Assert.Equal(torque, GasTorque());
	}

	[Fact]
	public void OnEditorsTheMouseHeldOverGasDrivesButBrakeNeedsItsOwnPress()
	{
		Player.Reset();
		Application.platform = RuntimePlatform.WindowsEditor;
		Host.Load(2);
		Input.mousePosition = new Vector3(400, 300);
		Input.SetMouseButton(0, true);
		Player.Frame();
		// The button is still held from the first frame. Sliding onto Break must not brake,
		// because the brake needs its own press.
		Input.mousePosition = ScreenPoint("Break");
		Player.Frame();
		Assert.Equal(0f, Host.Get<CarController>("Truck").wheels[0].GetComponent<WheelCollider>().brakeTorque);
		Input.mousePosition = ScreenPoint("Gas");
		Player.Frame();
		Assert.Equal(300f, GasTorque());
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(4, 4)]
	public void LocksShowFromTheUnlockedCountAndOnlyUnlockedLevelsLoad(int stored, int unlocked)
	{
		Player.Reset();
		PlayerPrefs.SetInt("levels", stored);
		Host.Load(1);
		Assert.Equal(unlocked, PlayerPrefs.GetInt("levels"));
		// Lock i is shown only above the unlocked count. For example, with unlocked 4, Lock5 to
		// Lock10 are active.
		Assert.All(Enumerable.Range(1, 10), i => Assert.Equal(i > unlocked, Host.Get("Lock" + i).activeSelf));
		Host.Tap(Host.Get("Level" + (unlocked + 1)), Camera.main);
		// Tapping the first locked level leaves scene 1 loaded.
		Assert.Equal(1, Application.loadedLevel);
		Host.Tap(Host.Get("Level" + unlocked), Camera.main);
		// Level n loads scene n + 1, so Level4 loads scene 5.
		Assert.Equal(unlocked + 1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, 1, 2, true)]
	[InlineData(2, 5, 5, true)]
	[InlineData(11, 10, 11, false)]
	public void AWinUnlocksTheNextLevelOnceAndTheLastHasNoNext(int level, int stored, int unlocked, bool next)
	{
		Player.Reset();
		PlayerPrefs.SetInt("levels", stored);
		Host.Load(level);
		// Code 2 is a win. Running 1.6 s passes its 1.5 s delay.
		Game.GameOverMessage(2);
		Player.Run(1.6f);
		// Scene 2 is level 1, so 1 becomes 2, but a stored 5 is never lowered. Scene 11 stores 11
		// yet has no next level.
		Assert.Equal(unlocked, PlayerPrefs.GetInt("levels"));
		Assert.Equal(next, Host.Get("Nextbutton").activeSelf);
	}

	[Fact]
	public void TheTimerLeavesPausedSpansOutAndMovesItsStartMark()
	{
		Host.Level(2);
		Timer timer = GameObject.Find("TimerGame").GetComponent<Timer>();
		Player.Run(5.5f);
		timer.pause();
		Player.Run(3);
		// Whole seconds are read, and the 3 paused seconds are left out, so 5.5 s gives 5.
		Assert.Equal(5, timer.GetElapsedTime());
		timer.resume();
		Player.Run(2);
		Assert.Equal(7, timer.GetElapsedTime());
		timer.Increment(3);
		// Increment moves the start mark later, lowering the time: 7 - 3 = 4. Decrement raises it:
		// 4 + 2 = 6.
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(6, timer.GetElapsedTime());
		timer.Increment(100);
		// Moving the start past now reads as 0, not a negative time.
		Assert.Equal(0, timer.GetElapsedTime());
		Player.Run(1);
		timer.Decrement(1000);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Theory]
	[InlineData(1, "TimeUp", false, 2f)]
	[InlineData(2, "LevelComplete", true, 1.5f)]
	[InlineData(3, "Crashed", false, 1.5f)]
	public void EachEndCodeShowsItsDialogAfterItsDelay(int code, string sprite, bool next, float delay)
	{
		Host.Level(2);
		// The button starts opposite to the expected state, so the final check proves the dialog
		// set it.
		Host.Get("Nextbutton").SetActive(!next);
		Game.GameOverMessage(code);
		// At 0.1 s before the delay the dialog is hidden, and at 0.1 s after it is shown.
		Player.Run(delay - 0.1f);
		Assert.False(Host.Get("Gamedialoge").activeSelf);
		Player.Run(0.2f);
		Assert.True(Host.Get("Gamedialoge").activeSelf);
		Assert.Equal(sprite, Host.Get<SpriteRenderer>("Gamedialoge").sprite.name);
		Assert.Equal(next, Host.Get("Nextbutton").activeSelf);
	}

	[Fact]
	public void AnyOtherEndCodeDoesNothing()
	{
		Host.Level(2);
		Game.GameOverMessage(4);
		Player.Run(3);
		Assert.False(GameController.isGameover || Host.Get("Gamedialoge").activeSelf);
	}

	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 1)]
	public void AStoredBlockHasItsHeaderBitsAndALengthThatFitsTheOutput(bool isFinal, byte header)
	{
		byte[] written = new byte[10];
		OutputBuffer output = new OutputBuffer(written);
		DeflateInput input = new DeflateInput { Buffer = new byte[20], Count = 20 };
		new CopyEncoder().GetBlock(input, output, isFinal);
		// The stored-block header holds the final bit, a zero type, then LEN 5 and its complement.
		// The complement is 65530, so its bytes are 250 and 255. Five header bytes leave room for
		// 5 data bytes in the 10-byte output.
		Assert.Equal(new byte[] { header, 5, 0, 250, 255 }, written.Take(5));
		Assert.Equal(10, output.BytesWritten);
		Assert.Equal(15, input.Count);
	}

	[Fact]
	public void PendingBitsTakeTheirWholeByteOfTheRoom()
	{
		// An empty fixed-code block (its 3 header bits, then the end code's 7 zero bits) leaves 2 bits pending.
		byte[] data = Enumerable.Range(0, 20).Select(i => (byte)i).ToArray(), written = new byte[17];
		OutputBuffer output = new OutputBuffer(written);
		// Bit value 2 is not final with type 01, so this is a fixed-code block.
		output.WriteBits(3, 2);
		output.WriteBits(7, 0);
		DeflateInput input = new DeflateInput { Buffer = data, Count = 20 };
		new CopyEncoder().GetBlock(input, output, true);
		// The 10 bits written fill one byte and leave 2 pending. Of the 17 bytes, that byte, one
		// byte for the pending bits and 5 header bytes leave 10 for data.
		Assert.Equal(10, input.StartIndex);
		MemoryStream read = new MemoryStream();
		new DeflateStream(new MemoryStream(written, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo(read);
		Assert.Equal(data.Take(10), read.ToArray());
	}

	[Fact]
	public void BlocksWrittenInTurnReadBackAsOneStreamAndNoInputEndsIt()
	{
		byte[] data = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
		byte[] written = new byte[100];
		OutputBuffer output = new OutputBuffer(written);
		DeflateInput input = new DeflateInput { Buffer = data, Count = 25 };
		new CopyEncoder().GetBlock(input, output, false);
		input.Count = 15;
		// The second call resumes where the first stopped, so it writes bytes 25 to 39.
		new CopyEncoder().GetBlock(input, output, false);
		new CopyEncoder().GetBlock(null, output, true);
		// A null input writes an empty final stored block: header 1, LEN 0, complement 65535.
		Assert.Equal(new byte[] { 1, 0, 0, 255, 255 }, written.Skip(output.BytesWritten - 5).Take(5));
		MemoryStream read = new MemoryStream();
		new DeflateStream(new MemoryStream(written, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo(read);
		Assert.Equal(data, read.ToArray());
	}
}
