/*
 * Exposes RSA key generation, signing, verification, hashing and Dstu7624256 encrypt and decrypt
 * from a native library that ships as separate 32-bit and 64-bit DLLs. The static constructor
 * records the process bitness and whether the libraries are present. Each public method first
 * calls CheckLibs, then uses Is_x64_Process to pick the matching private wrapper. Every wrapper
 * calls the P/Invoke entry point, copies the native output buffer into a new managed array with
 * Marshal.Copy, frees the native buffer, and returns the library's status code. Key bit lengths
 * for signing, verifying and hashing are derived from the key arrays by GetKeySize.
 */
using System;
using System.Runtime.InteropServices;
using DependencyModule;

namespace CipherWrapperNET
{
    /// <summary>
    /// Holds only static state, so the architecture choice and the missing-library flag are shared
    /// by every caller in the process.
    /// </summary>
    public static class CipherWrapper
    {
        /// <summary>
        /// True when IntPtr.Size is 8 (a 64-bit process) and false when it is 4; it is fixed once
        /// in the static constructor and read by every unified method to choose between the _x86
        /// and _x64 wrappers.
        /// </summary>
        private static bool Is_x64_Process;
        /// <summary>
        /// Set when the dependency check fails. CheckLibs clears it only after a later check
        /// succeeds, so an install is attempted on each public call until then.
        /// </summary>
        private static bool LibIsMissing;
        /// <summary>
        /// Default RSA bit length, used by GenerateRSAKeys when the caller passes no keySize.
        /// </summary>
        private const int KeySize = 2048;

        /// <summary>
        /// Runs once before the first member access. It only records the check result and attempts
        /// no install, leaving that to CheckLibs on the first public call.
        /// </summary>
        static CipherWrapper()
        {
            // Step 1: Determine process architecture
            Is_x64_Process = IntPtr.Size == 8;

            // Step 2: Initial check for missing CipherLibs
            LibIsMissing = !DependencyChecker.IsCipherLibsInstalled();
        }

        #region x86 Declarations

        // Path to 32-bit DLL
        private const string DLL_PATH_x86 = "CipherLibsV3\\x86\\CipherWrapperCppLib.dll";

        /// <summary>
        /// Generates RSA key pair.
        /// </summary>
        /// <param name="privKey">Generated private key.</param>
        /// <param name="privKeySize">Size of the private key in bytes.</param>
        /// <param name="pubKey">Generated public key.</param>
        /// <param name="pubKeySize">Size of the public key in bytes.</param>
        /// <param name="keyBitLength">Requested RSA key bit length.</param>
        /// <returns>Status code returned by the native library.</returns>
        [DllImport(DLL_PATH_x86, EntryPoint = "generateRSAKeys", CallingConvention = CallingConvention.Cdecl)]
        private static extern int generateRSAKeys_x86(
            [Out] out IntPtr privKey,
            [Out] out int privKeySize,
            [Out] out IntPtr pubKey,
            [Out] out int pubKeySize,
            int keyBitLength
        );

        /// <summary>
        /// Signs a caller-supplied hash. Sizes are passed separately because the native side
        /// receives only the array data. The signature comes back as a native buffer that the
        /// wrapper must copy and then free.
        /// </summary>
        [DllImport(DLL_PATH_x86, EntryPoint = "createSign", CallingConvention = CallingConvention.Cdecl)]
        private static extern int createSign_x86(
            [In] byte[] privKey,
            int privKeySize,
            [In] byte[] hash,              // Raw hash data
            int hashSize,                  // Length in bytes
            out IntPtr signature,
            out int signatureSize,
            int keyBitLength
        );

        /// <summary>
        /// Returns a status where 0 means the signature matched. The unified path passes a hash in
        /// the msg slot.
        /// </summary>
        [DllImport(DLL_PATH_x86, EntryPoint = "verifySign", CallingConvention = CallingConvention.Cdecl)]
        private static extern int verifySign_x86(
            [In] byte[] pubKey,
            int pubKeySize,
            [In] byte[] msg,
            int msgSize,
            [In] byte[] signature,
            int signatureSize,
            int keyBitLength
        );

        /// <summary>
        /// keyBitLength is the only input besides the message; the unified path derives it from a
        /// private key.
        /// </summary>
        [DllImport(DLL_PATH_x86, EntryPoint = "computeHash", CallingConvention = CallingConvention.Cdecl)]
        private static extern int computeHash_x86(
            [In] byte[] msg,
            int msgSize,
            out IntPtr hash,
            out int hashSize,
            int keyBitLength  // For hash properties
        );

        /// <summary>
        /// Declared public, so callers can invoke it directly and skip both CheckLibs and the
        /// copy-and-free handling done in the private wrapper.
        /// </summary>
        [DllImport(DLL_PATH_x86, EntryPoint = "dstu7624256Encrypt", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dstu7624256Encrypt_x86(
            byte[] key,
            byte[] msg,
            int msgLen,
            out IntPtr encMsg,
            out int encMsgLen
        );

        /// <summary>
        /// Counterpart of the encrypt import: ciphertext goes in, and plaintext comes out through a
        /// native buffer pointer and a length.
        /// </summary>
        [DllImport(DLL_PATH_x86, EntryPoint = "dstu7624256Decrypt", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dstu7624256Decrypt_x86(
            byte[] key,
            byte[] encMsg,
            int encMsgLen,
            out IntPtr msg,
            out int msgLen
        );

        #endregion

        #region x64 Declarations

        // Path to 64-bit DLL
        private const string DLL_PATH_x64 = "CipherLibsV3\\x64\\CipherWrapperCppLib_x64.dll";

        /// <summary>
        /// Same entry points and signatures as the x86 imports, bound to the 64-bit DLL. The
        /// unified methods call only one set per process, since a process cannot load a DLL of the
        /// other bitness.
        /// </summary>
        [DllImport(DLL_PATH_x64, EntryPoint = "generateRSAKeys", CallingConvention = CallingConvention.Cdecl)]
        private static extern int generateRSAKeys_x64(
            [Out] out IntPtr privKey,
            [Out] out int privKeySize,
            [Out] out IntPtr pubKey,
            [Out] out int pubKeySize,
            int keyBitLength
        );

        [DllImport(DLL_PATH_x64, EntryPoint = "createSign", CallingConvention = CallingConvention.Cdecl)]
        private static extern int createSign_x64(
            [In] byte[] privKey,
            int privKeySize,
            [In] byte[] hash,
            int hashSize,
            out IntPtr signature,
            out int signatureSize,
            int keyBitLength
        );

        [DllImport(DLL_PATH_x64, EntryPoint = "verifySign", CallingConvention = CallingConvention.Cdecl)]
        private static extern int verifySign_x64(
            [In] byte[] pubKey,
            int pubKeySize,
            [In] byte[] msg,
            int msgSize,
            [In] byte[] signature,
            int signatureSize,
            int keyBitLength
        );

        [DllImport(DLL_PATH_x64, EntryPoint = "computeHash", CallingConvention = CallingConvention.Cdecl)]
        private static extern int computeHash_x64(
            [In] byte[] msg,
            int msgSize,
            out IntPtr hash,
            out int hashSize,
            int keyBitLength
        );

        /// <summary>
        /// Public like its x86 counterpart, so it can be called without going through CheckLibs.
        /// </summary>
        [DllImport(DLL_PATH_x64, EntryPoint = "dstu7624256Encrypt", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dstu7624256Encrypt_x64(
            byte[] key,
            byte[] msg,
            int msgLen,
            out IntPtr encMsg,
            out int encMsgLen
        );

        [DllImport(DLL_PATH_x64, EntryPoint = "dstu7624256Decrypt", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dstu7624256Decrypt_x64(
            byte[] key,
            byte[] encMsg,
            int encMsgLen,
            out IntPtr msg,
            out int msgLen
        );

        #endregion

        #region x86 Methods

        // Original generateRSAKeys now wraps call to generateRSAKeys_x86
        private static int GenerateRSAKeys_x86(
            out byte[] privKey,
            out byte[] pubKey,
            int keyBitLength)
        {
            // Both pointers receive native buffers from the call below, and the reported sizes
            // tell Marshal.Copy how many bytes to read from each.
            IntPtr nativePrivPtr = IntPtr.Zero;
            IntPtr nativePubPtr = IntPtr.Zero;
            int privKeySize, pubKeySize;

            // Call native method to generate keys
            int result = generateRSAKeys_x86(
                out nativePrivPtr,
                out privKeySize,
                out nativePubPtr,
                out pubKeySize,
                keyBitLength
            );

            // Copy private key data into a managed byte[]
            privKey = new byte[privKeySize];
            // The copies must come before the FreeCoTaskMem calls below, because once the memory
            // is released it may no longer hold the key bytes.
            Marshal.Copy(nativePrivPtr, privKey, 0, privKeySize);

            // Copy public key data into a managed byte[]
            pubKey = new byte[pubKeySize];
            Marshal.Copy(nativePubPtr, pubKey, 0, pubKeySize);

            // Free the native memory allocated by the DLL
            Marshal.FreeCoTaskMem(nativePrivPtr);
            Marshal.FreeCoTaskMem(nativePubPtr);

            // The native status is returned unchanged, and the key arrays have already been filled
            // from whatever sizes the call reported.
            return result;
        }

        /// <summary>
        /// Takes an already computed hash rather than the message. The unified CreateSign supplies
        /// the bit length from the private key.
        /// </summary>
        private static int CreateSign_x86(
            byte[] privateKey,
            byte[] hash,
            out byte[] signature,
            int keyBitLength)
        {
            IntPtr nativeSignature = IntPtr.Zero;
            int signatureSize;

            int result = createSign_x86(
                privateKey,
                privateKey.Length,
                hash,
                hash.Length,
                out nativeSignature,
                out signatureSize,
                keyBitLength
            );

            signature = new byte[signatureSize];
            // Copies exactly signatureSize bytes, so the managed array length is whatever the
            // library reported.
            Marshal.Copy(nativeSignature, signature, 0, signatureSize);

            // Released only after the copy above, so the managed signature never depends on the
            // native buffer.
            Marshal.FreeCoTaskMem(nativeSignature);

            return result;
        }

        /// <summary>
        /// Reduces the native status to a bool. A status of 0 becomes true, and any other code,
        /// whether an error or a mismatch, becomes false.
        /// </summary>
        private static bool VerifySign_x86(
            byte[] publicKey,
            byte[] hash,
            byte[] signature,
            int keyBitLength)
        {
            // DLL returns 0 if verification succeeds
            int result = verifySign_x86(
                publicKey,
                publicKey.Length,
                hash,
                hash.Length,
                signature,
                signature.Length,
                keyBitLength
            );

            return result == 0;
        }

        private static int ComputeHash_x86(
            byte[] message,
            out byte[] hash,
            int keyBitLength)
        {
            IntPtr nativeHashPtr;
            int hashSize;

            // The keyBitLength passed here comes from the private key through GetKeySize in the
            // unified ComputeHash.
            int status = computeHash_x86(message, message.Length, out nativeHashPtr, out hashSize, keyBitLength);

            hash = new byte[hashSize];
            Marshal.Copy(nativeHashPtr, hash, 0, hashSize);

            // Freed after the copy above; the returned hash array is fully managed.
            Marshal.FreeCoTaskMem(nativeHashPtr);

            return status;
        }

        /// <summary>
        /// No key length is passed to the native call; the key array is handed over as given.
        /// </summary>
        private static int Dstu7624256Encrypt_x86(
            byte[] key,
            byte[] message,
            out byte[] encMessage)
        {
            IntPtr nativeEncMessage = IntPtr.Zero;
            int encMessageLength = 0;

            int result = dstu7624256Encrypt_x86(
                key,
                message,
                message.Length,
                out nativeEncMessage,
                out encMessageLength
            );

            // On a nonzero status the caller gets an empty array rather than partial output,
            // together with the status code.
            if (result != 0)
            {
                // On error, handle as needed
                Marshal.FreeHGlobal(nativeEncMessage);
                encMessage = new byte[0];
                return result;
            }

            // Copy native memory to managed array
            encMessage = new byte[encMessageLength];
            // The copy must come before FreeHGlobal below, so the ciphertext is read while the
            // native buffer is still allocated.
            Marshal.Copy(nativeEncMessage, encMessage, 0, encMessageLength);

            // Free the native memory
            Marshal.FreeHGlobal(nativeEncMessage);
            nativeEncMessage = IntPtr.Zero;

            return result;
        }

        /// <summary>
        /// Same shape as the encrypt wrapper, with the ciphertext as input and the plaintext copied
        /// out.
        /// </summary>
        private static int Dstu7624256Decrypt_x86(
            byte[] key,
            byte[] encMessage,
            out byte[] message)
        {
            IntPtr nativeMessage = IntPtr.Zero;
            int decMessageLength = 0;

            int result = dstu7624256Decrypt_x86(
                key,
                encMessage,
                encMessage.Length,
                out nativeMessage,
                out decMessageLength
            );

            // A failed decrypt yields an empty message array and the native code, never a partly
            // filled buffer.
            if (result != 0)
            {
                // On error, handle as needed
                Marshal.FreeHGlobal(nativeMessage);
                message = new byte[0];
                return result;
            }

            // Copy native memory to managed array
            message = new byte[decMessageLength];
            Marshal.Copy(nativeMessage, message, 0, decMessageLength);

            // Free the native memory
            Marshal.FreeHGlobal(nativeMessage);
            nativeMessage = IntPtr.Zero;

            return result;
        }
        #endregion

        #region Validation Methods

        /// <summary>
        /// Called at the start of every unified method, before any native entry point is reached.
        /// </summary>
        private static void CheckLibs()
        {
            if (LibIsMissing)
            {
                // Attempts an install and then re-queries DependencyChecker. If the checker still
                // reports the libraries missing, LibIsMissing stays true and the next public call
                // tries again. The caller's native call proceeds whichever way the recheck goes.
                DependenciesInstallers.InstallCipherLibs();
                LibIsMissing = !DependencyChecker.IsCipherLibsInstalled();
            }
        }

        /// <param name="key">Key in bytes</param>
        /// <returns>Returns bit length of the key</returns>
        private static int GetKeySize(byte[] key, bool isPublic = false)
        {
            // Private keys are sized by total length, trailing zero bytes included: a 512-byte
            // private key gives 512 * 4 = 2048 bits. Public keys ignore trailing zeros: a 260-byte
            // buffer whose last nonzero byte is at index 255 gives (255 + 1) * 8 = 2048.
            if (!isPublic)
            {
                return key.Length * 4;
            }

            // Find last index in the array of public key that is different than 0.
            int lastNonZeroIndex = Array.FindLastIndex(key, b => b != 0);
            // The bytes up to and including it, times 8: a 256-byte key gives 2048, an all-zero or
            // empty key 0.
            return (lastNonZeroIndex + 1) * 8;
        }
        #endregion

        #region x64 Methods
        // Original generateRSAKeys now wraps call to generateRSAKeys_x64
        private static int GenerateRSAKeys_x64(
            out byte[] privKey,
            out byte[] pubKey,
            int keyBitLength)
        {
            // Same flow as GenerateRSAKeys_x86, run against the 64-bit import.
            IntPtr nativePrivPtr = IntPtr.Zero;
            IntPtr nativePubPtr = IntPtr.Zero;
            // Output size
            int privKeySize, pubKeySize;

            // Call native method to generate keys
            int result = generateRSAKeys_x64(
                out nativePrivPtr,
                out privKeySize,
                out nativePubPtr,
                out pubKeySize,
                keyBitLength
            );

            // Copy private key data into a managed byte[]
            privKey = new byte[privKeySize];
            // As in the x86 wrapper, both copies happen before the native buffers are freed.
            Marshal.Copy(nativePrivPtr, privKey, 0, privKeySize);

            // Copy public key data into a managed byte[]
            pubKey = new byte[pubKeySize];
            Marshal.Copy(nativePubPtr, pubKey, 0, pubKeySize);

            // Free the native memory allocated by the DLL, then clear the local pointers.
            Marshal.FreeCoTaskMem(nativePrivPtr);
            Marshal.FreeCoTaskMem(nativePubPtr);
            nativePrivPtr = IntPtr.Zero;
            nativePubPtr = IntPtr.Zero;
            return result;
        }

        /// <summary>
        /// Mirrors CreateSign_x86, and the signature buffer is copied before it is freed.
        /// </summary>
        private static int CreateSign_x64(
            byte[] privateKey,
            byte[] hash,
            out byte[] signature,
            int keyBitLength)
        {
            IntPtr nativeSignature = IntPtr.Zero;
            int signatureSize;

            int result = createSign_x64(
                privateKey,
                privateKey.Length,
                hash,
                hash.Length,
                out nativeSignature,
                out signatureSize,
                keyBitLength
            );

            signature = new byte[signatureSize];
            Marshal.Copy(nativeSignature, signature, 0, signatureSize);

            // Free the native signature buffer, then clear the local.
            Marshal.FreeCoTaskMem(nativeSignature);
            nativeSignature = IntPtr.Zero;

            return result;
        }

        /// <summary>
        /// Like VerifySign_x86, any nonzero status maps to false.
        /// </summary>
        private static bool VerifySign_x64(
            byte[] publicKey,
            byte[] hash,
            byte[] signature,
            int keyBitLength)
        {
            // DLL returns 0 if verification succeeds
            int result = verifySign_x64(
                publicKey,
                publicKey.Length,
                hash,
                hash.Length,
                signature,
                signature.Length,
                keyBitLength
            );

            return result == 0;
        }

        private static int ComputeHash_x64(
            byte[] message,
            out byte[] hash,
            int keyBitLength)
        {
            IntPtr nativeHashPtr;
            int hashSize;

            // Same as ComputeHash_x86: the hash array takes the length reported by the library.
            int status = computeHash_x64(message, message.Length, out nativeHashPtr, out hashSize, keyBitLength);

            hash = new byte[hashSize];
            Marshal.Copy(nativeHashPtr, hash, 0, hashSize);

            // Free the native hash buffer, then clear the local.
            Marshal.FreeCoTaskMem(nativeHashPtr);
            nativeHashPtr = IntPtr.Zero;

            return status;
        }

        /// <summary>
        /// Mirrors Dstu7624256Encrypt_x86, including the empty array returned on a nonzero status.
        /// </summary>
        private static int Dstu7624256Encrypt_x64(
            byte[] key,
            byte[] message,
            out byte[] encMessage)
        {
            IntPtr nativeEncMessage = IntPtr.Zero;
            int encMessageLength = 0;

            int result = dstu7624256Encrypt_x64(
                key,
                message,
                message.Length,
                out nativeEncMessage,
                out encMessageLength
            );

            if (result != 0)
            {
                // On error, handle as needed
                Marshal.FreeHGlobal(nativeEncMessage);
                encMessage = new byte[0];
                return result;
            }

            // Copy native memory to managed array
            encMessage = new byte[encMessageLength];
            Marshal.Copy(nativeEncMessage, encMessage, 0, encMessageLength);

            // Free the native memory
            Marshal.FreeHGlobal(nativeEncMessage);
            nativeEncMessage = IntPtr.Zero;

            return result;
        }

        /// <summary>
        /// Mirrors Dstu7624256Decrypt_x86, including the empty array returned on a nonzero status.
        /// </summary>
        private static int Dstu7624256Decrypt_x64(
            byte[] key,
            byte[] encMessage,
            out byte[] message)
        {
            IntPtr nativeMessage = IntPtr.Zero;
            int decMessageLength = 0;

            int result = dstu7624256Decrypt_x64(
                key,
                encMessage,
                encMessage.Length,
                out nativeMessage,
                out decMessageLength
            );

            if (result != 0)
            {
                // On error, handle as needed
                Marshal.FreeHGlobal(nativeMessage);
                message = new byte[0];
                return result;
            }

            // Copy native memory to managed array
            message = new byte[decMessageLength];
            Marshal.Copy(nativeMessage, message, 0, decMessageLength);

            // Free the native memory
            Marshal.FreeHGlobal(nativeMessage);
            nativeMessage = IntPtr.Zero;

            return result;
        }
        #endregion

        #region Unified Methods

        /// <summary>
        /// keySize is in bits. Null falls back to KeySize, so a call that passes only the two out
        /// parameters asks for 2048 bits.
        /// </summary>
        public static int GenerateRSAKeys(out byte[] privKey, out byte[] pubKey, int? keySize = null)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // CheckLibs above runs before any extern method is reached. P/Invoke resolves a DLL on
            // the first call into it, so an install attempt can happen before the library is
            // loaded.
            return (!Is_x64_Process) ? GenerateRSAKeys_x86(out privKey, out pubKey, keySize ?? KeySize) : GenerateRSAKeys_x64(out privKey, out pubKey, keySize ?? KeySize);
        }

        public static int CreateSign(byte[] privateKey, byte[] hash, out byte[] signature)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // The bit length comes from the private key's byte length, so 512 bytes gives 2048.
            return (!Is_x64_Process) ? CreateSign_x86(privateKey, hash, out signature, GetKeySize(privateKey)) : CreateSign_x64(privateKey, hash, out signature, GetKeySize(privateKey));
        }

        public static bool VerifySign(byte[] publicKey, byte[] hash, byte[] signature)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // Uses the public-key sizing, which trims trailing zero bytes before multiplying by 8.
            return (!Is_x64_Process) ? VerifySign_x86(publicKey, hash, signature, GetKeySize(publicKey, isPublic: true)) : VerifySign_x64(publicKey, hash, signature, GetKeySize(publicKey, isPublic: true));
        }

        public static int ComputeHash(byte[] message, out byte[] hash, byte[] privateKey)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // privateKey is used only to derive the bit length handed to the native hash, and its
            // bytes are not passed on.
            return (!Is_x64_Process) ? ComputeHash_x86(message, out hash, GetKeySize(privateKey)) : ComputeHash_x64(message, out hash, GetKeySize(privateKey));
        }

        public static int Dstu7624256Encrypt(byte[] key, byte[] message, out byte[] encMessage)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // No bit length is derived here; the key array is passed to the wrapper as given.
            return (!Is_x64_Process) ? Dstu7624256Encrypt_x86(key, message, out encMessage) : Dstu7624256Encrypt_x64(key, message, out encMessage);
        }

        public static int Dstu7624256Decrypt(byte[] key, byte[] encMessage, out byte[] message)
        {
            // Check for CipherLibs and Install if needed
            CheckLibs();
            // Returns an empty message together with the native code when decryption reports a
            // nonzero status.
            return (!Is_x64_Process) ? Dstu7624256Decrypt_x86(key, encMessage, out message) : Dstu7624256Decrypt_x64(key, encMessage, out message);
        }
        #endregion

        /// <summary>
        /// Status codes of the native library; eOK (0) is success.
        /// </summary>
        public enum ParSECErrors
        {
            /// <summary>
            /// The only named status. The wrappers compare raw ints against 0 rather than against
            /// this member.
            /// </summary>
            eOK = 0
        }
    }
}
