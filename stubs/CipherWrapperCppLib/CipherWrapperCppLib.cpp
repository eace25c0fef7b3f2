// STAND-IN for the unavailable native Windows cipher library CipherWrapperCppLib
// (CipherLibsV3\x64\CipherWrapperCppLib_x64.dll / CipherLibsV3\x86\CipherWrapperCppLib.dll)
// that CipherWrapperNET P/Invokes. It is not the original: it exports only the functions
// some caller uses (the DSTU 7624 pair, and generateRSAKeys for the payment-signing keys of
// the program's certificate manager) and hands the real work on to Debian's Crypto++
// (libcrypto++, Kalyna = DSTU 7624; RSA).
//
// RSA key blobs (the stand-in's own layout; CipherWrapper.GetKeySize reads a private blob of
// keyBitLength / 4 bytes): private = modulus n || private exponent d, public = n (exponent
// 65537), keyBitLength / 8 bytes each, little-endian. On failure both outputs are valid empty
// buffers (the C# side copies them before it looks at the status).
//
// Cipher layout (the original's mode/IV/padding cannot be derived from the callers, so data
// encrypted by the original will NOT decrypt here): Kalyna-256/256, CBC, PKCS#7 padding;
// output = IV (32 random bytes) || ciphertext. The key is the first 32 bytes at `key` (the C
// signature carries no length, so a shorter array cannot be detected here).
// The pair returns 0 on success, else non-zero with *out = NULL and *outLen = 0.
// Output buffers come from malloc() (at least 1 byte, so Marshal.Copy of an empty result gets a
// valid pointer): the C# side frees them with Marshal.FreeHGlobal, which is free() under Mono.
#include <crypto++/kalyna.h>
#include <crypto++/modes.h>
#include <crypto++/filters.h>
#include <crypto++/osrng.h>
#include <crypto++/rsa.h>
#include <algorithm>
#include <cstdlib>
#include <cstring>
#include <string>

using namespace CryptoPP;

namespace {
enum { OK = 0, E_ARGS = 1, E_LENGTH = 2, E_CRYPTO = 3, E_NOMEM = 4 };
const size_t KEY_LEN = 32;                    // 256-bit key
const size_t BLK = Kalyna256::BLOCKSIZE;      // 32-byte block = IV size

void clear(unsigned char** out, int* outLen) { if (out) *out = NULL; if (outLen) *outLen = 0; }

int give(const std::string& s, unsigned char** out, int* outLen)
{
    unsigned char* p = static_cast<unsigned char*>(std::malloc(s.size() ? s.size() : 1));
    if (!p) return E_NOMEM;
    if (!s.empty()) std::memcpy(p, s.data(), s.size());
    *out = p;
    *outLen = static_cast<int>(s.size());
    return OK;
}
}

extern "C" {

// int dstu7624256Encrypt(byte[] key, byte[] msg, int msgLen, out IntPtr encMsg, out int encMsgLen)
__attribute__((visibility("default")))
int dstu7624256Encrypt(const unsigned char* key, const unsigned char* msg, int msgLen,
                       unsigned char** encMsg, int* encMsgLen)
{
    clear(encMsg, encMsgLen);
    if (!key || !encMsg || !encMsgLen || msgLen < 0 || (msgLen > 0 && !msg)) return E_ARGS;
    try {
        AutoSeededRandomPool rng;
        SecByteBlock iv(BLK);
        rng.GenerateBlock(iv, iv.size());
        CBC_Mode<Kalyna256>::Encryption enc(key, KEY_LEN, iv);
        std::string out(reinterpret_cast<const char*>(iv.data()), iv.size());
        StringSource(msg, static_cast<size_t>(msgLen), true,
            new StreamTransformationFilter(enc, new StringSink(out),
                                           StreamTransformationFilter::PKCS_PADDING));
        return give(out, encMsg, encMsgLen);
    } catch (...) {
        return E_CRYPTO;
    }
}

// int dstu7624256Decrypt(byte[] key, byte[] encMsg, int encMsgLen, out IntPtr msg, out int msgLen)
__attribute__((visibility("default")))
int dstu7624256Decrypt(const unsigned char* key, const unsigned char* encMsg, int encMsgLen,
                       unsigned char** msg, int* msgLen)
{
    clear(msg, msgLen);
    if (!key || !msg || !msgLen || encMsgLen < 0 || (encMsgLen > 0 && !encMsg)) return E_ARGS;
    size_t n = static_cast<size_t>(encMsgLen);
    if (n < 2 * BLK || n % BLK != 0) return E_LENGTH;   // IV + at least one padded block
    try {
        CBC_Mode<Kalyna256>::Decryption dec(key, KEY_LEN, encMsg);   // first block is the IV
        std::string out;
        StringSource(encMsg + BLK, n - BLK, true,
            new StreamTransformationFilter(dec, new StringSink(out),
                                           StreamTransformationFilter::PKCS_PADDING));
        return give(out, msg, msgLen);
    } catch (...) {                                     // e.g. InvalidCiphertext (bad padding)
        return E_CRYPTO;
    }
}

// int generateRSAKeys(out IntPtr privKey, out int privKeySize, out IntPtr pubKey, out int pubKeySize, int keyBitLength)
__attribute__((visibility("default")))
int generateRSAKeys(unsigned char** privKey, int* privKeySize, unsigned char** pubKey, int* pubKeySize,
                    int keyBitLength)
{
    if (!privKey || !privKeySize || !pubKey || !pubKeySize) return E_ARGS;
    clear(privKey, privKeySize);
    clear(pubKey, pubKeySize);
    int status = OK;
    std::string priv, pub;
    if (keyBitLength < 1024 || keyBitLength > 16384 || keyBitLength % 8 != 0) {
        status = E_LENGTH;
    } else {
        try {
            AutoSeededRandomPool rng;
            InvertibleRSAFunction key;
            key.Initialize(rng, static_cast<unsigned int>(keyBitLength), Integer(65537));
            const size_t k = static_cast<size_t>(keyBitLength) / 8;
            std::string n(k, '\0'), d(k, '\0');
            key.GetModulus().Encode(reinterpret_cast<byte*>(&n[0]), k);
            key.GetPrivateExponent().Encode(reinterpret_cast<byte*>(&d[0]), k);
            std::reverse(n.begin(), n.end());
            std::reverse(d.begin(), d.end());
            priv = n + d;
            pub = n;
        } catch (...) {
            status = E_CRYPTO;
            priv.clear();
            pub.clear();
        }
    }
    if (give(priv, privKey, privKeySize) != OK) return E_NOMEM;
    if (give(pub, pubKey, pubKeySize) != OK) {
        std::free(*privKey);
        clear(privKey, privKeySize);
        return E_NOMEM;
    }
    return status;
}

} // extern "C"
