/*
 * Checks that a GameRun reading the same data directory later sees what an earlier one saved, that
 * the checked encryption round-trips and rejects a payload whose sum does not match, and that a
 * damaged save falls back to its backups, which are then pruned. The backup tests reach the static
 * classes by name through CallStatic.
 */
using System.Text;

namespace Game.Tests;

// The system data and the player's save, kept from one run to the next in the game's own
// DES+MD5 format, with FileManage's backups.
public class SaveTests
{
	[Fact]
	public void PlayerStateLastsFromOneRunToTheNext()
	{
		string dir = GameRun.NewDataDir();
		GameRun first = GameRun.InMenu(dir);
		Assert.Equal(3, (int)first.Player.getEnterDailyNum());
		// One of the three starting daily tries is spent here, so the next run must read 2 from
		// the save.
		Assert.True((bool)first.Player.castEnterDailyNum());

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(2, (int)again.Player.getEnterDailyNum());
		Assert.Empty(again.Errors);
	}

	[Fact]
	public void EncryptionRoundTripsAndRefusesABadChecksum()
	{
		string data = "<user><player level=\"3\" /></user>";
		string sealedData = DESC_.EncryptWithCheck("device-key", data);
		Assert.NotEqual(data, sealedData);
		Assert.Equal(data, DESC_.DecryptWithCheck("device-key", sealedData));

		// Plain Encrypt with 32 zero characters appended still decrypts, but that tail cannot
		// match the data's sum, so DecryptWithCheck returns null.
		string wrongSum = DESC_.Encrypt("device-key", data + new string('0', 32));
		Assert.Null(DESC_.DecryptWithCheck("device-key", wrongSum));
	}

	[Fact]
	public void ADamagedSaveFallsBackToTheNewestReadableBackupAndOnly48BackupsStay()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = new GameRun(dir);
		string key = run.Player.UserMac;
		DateTime now = DateTime.Now;
		for (int i = 0; i < 50; i++)
		{
			string name = Path.Combine(dir, "User_old" + i);
			File.WriteAllText(name, run.CallStatic("DESC_", "EncryptWithCheck", key, "<user n=\"" + i + "\" />"));
			// Backup i is dated i - 100 minutes from now, so User_old49, at 51 minutes old, is the
			// newest.
			File.SetCreationTime(name, now.AddMinutes(i - 100));
			File.SetLastWriteTime(name, now.AddMinutes(i - 100));
		}
		File.WriteAllText(Path.Combine(dir, "User.bytes"), "damaged");
		// The new-player marker and the pay id, older than every backup: they are no saves.
		Assert.True((bool)run.CallStatic("FileManage", "JudNewUser"));
		run.CallStatic("FileManage", "writePay", "2");
		foreach (string marker in new[] { "guide", "pay" })
			File.SetCreationTime(Path.Combine(dir, marker), now.AddMinutes(-200));

		// The damaged User.bytes fails to read, so the document comes from User_old49. The damaged
		// file is deleted and the backups are cut to 48 with the oldest gone, while guide and pay
		// are left alone.
		dynamic doc = run.CallStatic("FileManage", "GetUserFile", "User.bytes", key);
		Assert.Equal("49", (string)doc.DocumentElement.GetAttribute("n"));
		Assert.False(File.Exists(Path.Combine(dir, "User.bytes")));
		Assert.Equal(48, Directory.GetFiles(dir, "User_*").Length);
		Assert.False(File.Exists(Path.Combine(dir, "User_old0")));
		Assert.False((bool)run.CallStatic("FileManage", "JudNewUser"));
		Assert.Equal(2, (int)run.CallStatic("FileManage", "getPayId"));
	}

	[Fact]
	public void TheBackupTakesTheNameOfItsThreeMinuteSlotAndKeepsItsFirstSave()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = new GameRun(dir);
		DateTime before = DateTime.Now;
		run.CallStatic("FileManage", "SaveUserFile", "User.bytes", "<user n=\"1\" />", "k");
		run.CallStatic("FileManage", "SaveUserFile", "User.bytes", "<user n=\"2\" />", "k");
		string slot = SlotName(dir, before);
		if (!File.Exists(slot))
			slot = SlotName(dir, DateTime.Now); // the slot turned during the saves
		Assert.Equal("1", (string)run.CallStatic("FileManage", "GetXML", dir, Path.GetFileName(slot), "k").DocumentElement.GetAttribute("n"));
		Assert.Equal("2", (string)run.CallStatic("FileManage", "GetXML", dir, "User.bytes", "k").DocumentElement.GetAttribute("n"));
	}

	private static string SlotName(string dir, DateTime t)
	{
		// Fields are not padded and minutes are divided by three, so minutes 6, 7 and 8 all give
		// slot 2 and minute 9 starts slot 3.
		return Path.Combine(dir, string.Format("User_{0}{1}{2}{3}{4}", t.Year, t.Month, t.Day, t.Hour, t.Minute / 3));
	}
}
