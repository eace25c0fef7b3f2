using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Network.Tools
{
    /// <summary>
    /// Encodes USSD requests for modems that take them in PDU form (GSM 7-bit default alphabet,
    /// packed, as hex) and decodes the replies (packed 7-bit hex, or UCS2 hex text).
    /// </summary>
    public static class PduConverter
    {
        private const char Escape = '\u001B';
        private const byte CarriageReturn = 0x0D;

        /// <summary>
        /// The GSM 03.38 default alphabet; the index is the septet value.
        /// </summary>
        private const string DefaultAlphabet =
            "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001BÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        /// <summary>
        /// The extension table: characters sent as ESC followed by the septet.
        /// </summary>
        private static readonly (char Character, byte Septet)[] ExtensionTable =
        {
            ('\f', 0x0A), ('^', 0x14), ('{', 0x28), ('}', 0x29), ('\\', 0x2F),
            ('[', 0x3C), ('~', 0x3D), (']', 0x3E), ('|', 0x40), ('€', 0x65)
        };

        /// <summary>
        /// Packs the text into GSM 7-bit septets and returns them as upper-case hex, e.g. "*100#" →
        /// "AA180C3602". Characters outside the GSM alphabet are sent as '?'.
        /// </summary>
        public static string ToPdu(string text)
        {
            var septets = ToSeptets(text ?? string.Empty);
            // Seven spare bits in the last octet would read as an '@': USSD fills them with CR.
            if (septets.Count % 8 == 7)
                septets.Add(CarriageReturn);

            var octets = new byte[(septets.Count * 7 + 7) / 8];
            for (var i = 0; i < septets.Count; i++)
            {
                var bit = i * 7;
                var value = septets[i] << (bit % 8);
                octets[bit / 8] |= (byte)value;
                if (bit / 8 + 1 < octets.Length)
                    octets[bit / 8 + 1] |= (byte)(value >> 8);
            }

            return string.Concat(octets.Select(o => o.ToString("X2")));
        }

        /// <summary>
        /// Unpacks hex GSM 7-bit septets into text; a filler septet (CR or zero) in the last seven
        /// spare bits is dropped.
        /// </summary>
        public static string FromPdu(string pdu)
        {
            var octets = FromHex(pdu);
            var count = octets.Length * 8 / 7;
            var septets = new byte[count];
            for (var i = 0; i < count; i++)
            {
                var bit = i * 7;
                var value = octets[bit / 8] >> (bit % 8);
                if (bit / 8 + 1 < octets.Length)
                    value |= octets[bit / 8 + 1] << (8 - bit % 8);
                septets[i] = (byte)(value & 0x7F);
            }

            if (count > 0 && octets.Length % 7 == 0 && (septets[count - 1] == CarriageReturn || septets[count - 1] == 0))
                count--;

            var text = new StringBuilder(count);
            for (var i = 0; i < count; i++)
            {
                if (septets[i] == Escape && i + 1 < count)
                {
                    var septet = septets[++i];
                    var extension = ExtensionTable.FirstOrDefault(e => e.Septet == septet);
                    text.Append(extension.Character == default(char) ? ' ' : extension.Character);
                    continue;
                }
                text.Append(DefaultAlphabet[septets[i]]);
            }

            return text.ToString();
        }

        /// <summary>
        /// Replies given as UCS2 hex (four hex digits a character, e.g. "0031003200330430") are
        /// decoded; any other text is returned as it is.
        /// </summary>
        public static string DetectEncodingAndDecode(string data)
        {
            if (string.IsNullOrEmpty(data) || data.Length % 4 != 0 || !data.All(Uri.IsHexDigit))
                return data;

            var text = Encoding.BigEndianUnicode.GetString(FromHex(data));
            return text.All(IsReadable) ? text : data;
        }

        /// <summary>
        /// Characters an operator's reply is written in (Latin, Greek, Cyrillic, punctuation and
        /// currency signs): hex digits that decode to anything else were plain text.
        /// </summary>
        private static bool IsReadable(char c)
        {
            if (c == '\r' || c == '\n')
                return true;
            if (char.IsControl(c))
                return false;
            return c < 0x0530 || (c >= 0x2000 && c <= 0x206F) || (c >= 0x20A0 && c <= 0x20CF) || c == 0x2116;
        }

        private static List<byte> ToSeptets(string text)
        {
            var septets = new List<byte>(text.Length);
            foreach (var c in text)
            {
                var index = c == Escape ? -1 : DefaultAlphabet.IndexOf(c);
                if (index >= 0)
                {
                    septets.Add((byte)index);
                    continue;
                }

                var extension = ExtensionTable.FirstOrDefault(e => e.Character == c);
                if (extension.Character == c && c != default(char))
                {
                    septets.Add((byte)Escape);
                    septets.Add(extension.Septet);
                    continue;
                }

                septets.Add((byte)DefaultAlphabet.IndexOf('?'));
            }
            return septets;
        }

        private static byte[] FromHex(string hex)
        {
            hex = (hex ?? string.Empty).Trim();
            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }
    }
}
