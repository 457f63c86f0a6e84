// Stand-in for the Anti-Cheat Toolkit (CodeStage): ObscuredInt, an int kept XOR-ed in memory beside a decoy; a changed decoy calls onCheatingDetected.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        // Called when a read finds the decoy no longer matching the hidden value.
        public static Action onCheatingDetected;

        static int s_cryptoKey = 444444;

        int currentCryptoKey;
        int hiddenValue;
        int fakeValue;

        ObscuredInt(int value)
        {
            currentCryptoKey = s_cryptoKey;
            hiddenValue = value ^ currentCryptoKey;
            fakeValue = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            int decrypted = value.hiddenValue ^ value.currentCryptoKey;
            if (decrypted != value.fakeValue && onCheatingDetected != null) onCheatingDetected();
            return decrypted;
        }
    }
}
