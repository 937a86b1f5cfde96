using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The money check: PlayerMoney saves the MD5 of the amount followed by verifyField under moneyVerifyField.
/// </summary>
public static class Utilities {
	public const string moneyVerifyField = "moneyVerify";
	public const string verifyField = "carsMoney";

	/// <summary>
	/// The lowercase hex MD5 of the text's UTF-8 bytes.
	/// </summary>
	public static string Md5Sum(string text){
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
		StringBuilder sum = new StringBuilder();
		foreach (byte b in hash)
			sum.Append(b.ToString("x2"));
		return sum.ToString();
	}
}
