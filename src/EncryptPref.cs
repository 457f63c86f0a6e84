using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Save storage over PlayerPrefs. The encrypted group keeps the value under its key and a keyed
/// hash of key and value under key + "Check"; a value edited outside the game no longer matches
/// its hash and reads back as the default.
/// </summary>
public static class EncryptPref
{
    private static string m_checkSuffix = "Check";
    private static byte[] m_secret = Encoding.UTF8.GetBytes("WaJueJi-EncryptPref");

    public static int GetInt(string key, int def)
    {
        int value = PlayerPrefs.GetInt(key, def);
        if (!IsIntact(key, value.ToString(CultureInfo.InvariantCulture)))
        {
            return def;
        }
        return value;
    }

    public static void SaveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString(key + m_checkSuffix, Hash(key, value.ToString(CultureInfo.InvariantCulture)));
    }

    public static float GetFloat(string key, float def)
    {
        float value = PlayerPrefs.GetFloat(key, def);
        if (!IsIntact(key, value.ToString("R", CultureInfo.InvariantCulture)))
        {
            return def;
        }
        return value;
    }

    public static void SaveFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.SetString(key + m_checkSuffix, Hash(key, value.ToString("R", CultureInfo.InvariantCulture)));
    }

    // Stored without encryption (sound and music settings).
    public static int GetIntNotEncrypt(string key, int def)
    {
        return PlayerPrefs.GetInt(key, def);
    }

    public static void SaveIntNotEncrypt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Also the handler of ObscuredInt.onCheatingDetected (set by NGUI_CoverPanel.Start).
    /// </summary>
    public static void OnIntCheatingDetected()
    {
        Debug.LogWarning(" cheating detected: a saved value was edited ");
    }

    /// <summary>
    /// False when the key was never saved (no hash) or when the hash does not match the value;
    /// only the mismatch counts as cheating.
    /// </summary>
    private static bool IsIntact(string key, string value)
    {
        string check = PlayerPrefs.GetString(key + m_checkSuffix, string.Empty);
        if (string.IsNullOrEmpty(check))
        {
            return false;
        }
        if (check != Hash(key, value))
        {
            OnIntCheatingDetected();
            return false;
        }
        return true;
    }

    private static string Hash(string key, string value)
    {
        using (HMACSHA256 hmac = new HMACSHA256(m_secret))
        {
            byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(key + "=" + value));
            return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
        }
    }
}
