/*
 * Extension methods on BinaryWriter that emit ESC/POS receipt-printer commands and IBM865-encoded
 * text, so a caller builds a receipt by chaining calls on one writer. Most methods write a control
 * prefix, such as ESC a for alignment, ESC ! for print mode, GS V for cutting or GS k and GS ( k
 * for bar codes, followed by text. Modes set by one call stay in effect until another command
 * changes them, so call order decides how later lines look. Finish shows the intended chaining of
 * feeds, alignment and text for a receipt footer. Single chars go through the writer's own
 * encoding, while text is converted to IBM865 bytes first.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;

namespace POS
{
    public static class PosExt
    {
        // Initializer...
        public static void AbrirCaja(this BinaryWriter bw)
        {
            // ESC @ resets the printer to its defaults before ESC p, which pulses drawer pin 0
            // using the two timing bytes that follow; the whole string goes through IBM865, so
            // each character becomes exactly one byte.
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes((char)0x1B + "@" + ((char)0x1B) + "p" + ((char)0x00) + ".}"));
            bw.Write((char)27);
            bw.Write((char)10);

        }

        // Centers text, for the next feed.
        public static void Centrar(this BinaryWriter bw)
        {
            // ESC a 1 selects centered alignment; the printer applies it only at the start of a
            // line, so it should be sent right after a newline, as Finish does.
            bw.Write((char)27);
            bw.Write((byte)97);
            bw.Write((byte)1);
        }

        /// <summary>
        /// prints a barcode, given the categorized text...
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static void CodigoBarra(this BinaryWriter bw, string text)
        {
            // GS k with m 0x49 uses the bar code form that takes an explicit length byte n
            // followed by n data bytes; the text is sent exactly as given.
            bw.Write((char)0x1d);
            bw.Write('k');
            bw.Write((byte)0x49);
            // The length is the character count cast to a byte, which matches the byte count
            // because IBM865 uses one byte per character; texts longer than 255 characters wrap
            // this count.
            bw.Write((byte)text.Length);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(text));
        }

        /// <summary>
        /// Create PDF417 code
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static void CodigoPDF(this BinaryWriter bw, string text)
        {
            // Each block is GS ( k, then a two-byte little-endian parameter length pL pH, then
            // that many bytes; for example, pL 3 and pH 0 here cover the three bytes 0x00, 0x46
            // and 0x00.
            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x03);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x46);
            bw.Write((char)0x00);

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x03);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x41);
            bw.Write((char)0x00);

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x03);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x43);
            bw.Write((char)0x03);

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x03);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x44);
            bw.Write((char)0x03);

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x04);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x45);
            bw.Write((byte)0x01);
            bw.Write((char)0x01);

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x14);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x50);
            bw.Write((byte)0x00);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes("Testing 123"));

        }

        /// <summary>
        /// Sends a paper cut command.
        /// </summary>
        public static void Cortar(this BinaryWriter bw)
        {
            // GS V with mode 66 feeds the paper by the amount in the next byte and then cuts.
            bw.Write((char)0x1D);
            bw.Write('V');
            bw.Write((byte)66);
            bw.Write((byte)0x01);
        }

        /// <summary>
        /// Attempts to stretch text.  hope it works for you.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static void Enlarged(this BinaryWriter bw, string text)
        {
            // ESC ! 0x20 turns on double width, and it stays on for later text until another ESC !
            // changes it; the trailing LF prints the line.
            bw.Write((char)27);
            bw.Write((byte)33);
            bw.Write((byte)0x20);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(text));
            bw.Write((char)10);
        }

        /// <summary>
        /// Feeds 'n' lines
        /// </summary>
        /// <param name="lines"></param>
        public static void FeedLines(this BinaryWriter bw, int lines)
        {
            // One LF always prints the pending line, then ESC d feeds lines - 1 more, so the total
            // is lines; for example, 3 gives an LF plus ESC d 2, and 0 or less sends only the LF.
            bw.Write((char)0x0A);


            if (lines > 0)
            {
                bw.Write((char)27);
                bw.Write('d');
                // The count is cast to a byte, so values of lines above 256 wrap.
                bw.Write((byte)(lines - 1));
            }
        }

        public static void Finish(this BinaryWriter bw)
        {
            // Order matters: the feed and the star line end with newlines, so the Centrar that
            // follows applies to the address line.
            bw.FeedLines(3);

            bw.SendText("*********************************************");
            bw.Centrar();
            bw.SendText("www.tienda.example");
            // This restores left alignment after the address, so whatever is printed next is not
            // centered.
            bw.Izquierda();
            bw.FeedLines(3);

            bw.Write((char)10);
        }

        public static void High(this BinaryWriter bw, string text)
        {
            bw.Write((char)27);
            bw.Write((byte)33);
            // ESC ! 0x10 sets double height and is not reset afterwards, unlike MiddleText.
            bw.Write((byte)0x10);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(text));
            bw.Write((char)10);
        }

        /// <summary>
        /// Splits entrada into largo base-256 digits, least significant first, one char each; for
        /// example, 300 with largo 2 gives the chars 44 and 1. Value above 256^largo is dropped,
        /// and a negative entrada gives a negative remainder, which Convert.ToChar rejects with an
        /// OverflowException.
        /// </summary>
        public static string intLowHigh(int entrada, int largo)
        {
            // Encoding an int value for Set2DCodeSize command's pL/pH(Dz) parameter
            string Dz = "";
            for (int n = 0; n < largo; n++)
            {
                Dz += Convert.ToChar(entrada % 256).ToString();
                entrada /= 256;
            }

            return Dz;
        }

        // Aligns text to the left.
        public static void Izquierda(this BinaryWriter bw)
        {
            // ESC a 0 selects left alignment and, like Centrar, takes effect at the start of the
            // next line.
            bw.Write((char)27);
            bw.Write((byte)97);
            bw.Write((byte)0x00);
        }

        public static void LargeText(this BinaryWriter bw, string text)
        {
            bw.Write((char)27);
            bw.Write((byte)33);
            // ESC ! 0x30 combines double height and double width, and it persists after this line.
            bw.Write((byte)0x30);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(text));
            bw.Write((char)10);
        }

        /// <summary>
        /// Prints a line in double height, for the total, and goes back to the normal size.
        /// </summary>
        /// <param name="text"></param>
        public static void MiddleText(this BinaryWriter bw, string text)
        {
            // Double height is set here, SendText prints the line with its newline, and ESC ! 0
            // then clears every print-mode bit, so the following text is normal size.
            bw.Write((char)27);
            bw.Write((byte)33);
            bw.Write((byte)0x10);
            bw.SendText(text);
            bw.Write((char)27);
            bw.Write((byte)33);
            bw.Write((byte)0x00);
        }

        /// <summary>
        /// Processes a string of text sending it to the specified position.
        /// </summary>
        /// <param name="text"></param>
        public static void NormalCenterFont(this BinaryWriter bw, string text, bool line = true)
        {
            bw.Write((char)27); // position center
            bw.Write((byte)97);
            bw.Write((byte)1);
            // This LF ends the current line, so the centering just selected applies to the text
            // that follows.
            bw.Write((char)10);

            bw.Write((char)27);
            bw.Write((byte)33);
            // ESC ! 0x01 selects the smaller font B; it is not reset here, so it carries over to
            // later text until another ESC ! is sent.
            bw.Write((byte)0x01);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(" " + text));
            // With line false, the text stays on the current line until the LF written after the
            // alignment reset.
            if (line == true) { bw.Write((char)10); }

            bw.Write((char)27);
            bw.Write((byte)97);
            bw.Write((byte)0);
            bw.Write((char)10);
        }

        /// <summary>
        /// Processes a string of text sending it to the specified position.
        /// </summary>
        /// <param name="text"></param>
        public static void NormalFont(this BinaryWriter bw, string text, bool line = true)
        {
            Console.WriteLine(text);
            // ESC ! 8 sets emphasized mode and clears the other mode bits; the text is also echoed
            // to the console.
            bw.Write((char)27);
            bw.Write((byte)33);
            bw.Write((byte)8);
            bw.Write(Encoding.GetEncoding("IBM865").GetBytes(" " + text));
            if (line == true) { bw.Write((char)10); }
        }

        public static void SendText(this BinaryWriter bw, string text, int desc)
        {
            Encoding cp = Encoding.GetEncoding("IBM865");
            Console.WriteLine("sendtext description: (" + text.Length + ") " + text);
            // Text of up to 30 characters is sent as one line. Longer text is split only once, at
            // 30: 45 characters become lines of 30 and 15, and 70 characters become lines of 30
            // and 40.
            if (text.Length <= 30)
            {
                byte[] stream = cp.GetBytes(text + "\n");
                bw.Write(stream);
            }
            else // truncar con salto
            {
                byte[] stream1 = cp.GetBytes(text.Substring(0, 30) + "\n");
                bw.Write(stream1);
                byte[] stream2 = cp.GetBytes(text.Substring(30, text.Length - 30) + "\n");
                bw.Write(stream2);
            }
        }

        public static void SendText(this BinaryWriter bw, string text)
        {
            Encoding cp = Encoding.GetEncoding("IBM865");
            // Sends the text unchanged with a newline and no width limit, one IBM865 byte per
            // character.
            byte[] stream = cp.GetBytes(text + "\n");
            bw.Write(stream);
        }

        // Print two kind of Barcode,　GS k
        public static void wrapperSend2dCodeData(this BinaryWriter bw, string fn, string cn, string data, string m)
        {
            Encoding cp = Encoding.GetEncoding("IBM865");
            // pL counts the bytes of fn and m plus two; for example, one-character fn and m give
            // 4, which intLowHigh encodes as the chars 4 and 0.
            int pL = fn.Length + m.Length + 2;
            string pLpH = intLowHigh(pL, 2);

            // Store 2DCode

            bw.Write((char)0x1D);
            bw.Write((char)0x28);
            bw.Write((char)0x6B);
            bw.Write((char)0x03);
            bw.Write((char)0x00);
            bw.Write((byte)0x00);
            bw.Write((byte)0x46);
            bw.Write((char)0x00);
        }

    }
}
