// Replacement for the community PlayerPrefsX helper, written from its callers: keeps vectors and rotations in PlayerPrefs.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetVector3(string key, Vector3 value) { Set(key, value.x, value.y, value.z); }
	public static void SetQuaternion(string key, Quaternion value) { Set(key, value.x, value.y, value.z, value.w); }

	public static Vector3 GetVector3(string key, Vector3 defaultValue)
	{
		float[] v = Get(key, 3);
		return v == null ? defaultValue : new Vector3(v[0], v[1], v[2]);
	}

	public static Quaternion GetQuaternion(string key, Quaternion defaultValue)
	{
		float[] v = Get(key, 4);
		return v == null ? defaultValue : new Quaternion(v[0], v[1], v[2], v[3]);
	}

	/// <summary>
	/// Keeps the floats as invariant-culture text joined by semicolons; the community helper stores
	/// an encoded byte string instead.
	/// </summary>
	static void Set(string key, params float[] values)
	{
		PlayerPrefs.SetString(key, string.Join(";", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
	}

	static float[] Get(string key, int count)
	{
		string[] parts = PlayerPrefs.GetString(key).Split(';');
		return parts.Length == count ? parts.Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray() : null;
	}
}
