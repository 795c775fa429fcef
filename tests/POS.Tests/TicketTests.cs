/*
 * Tests capture what the BinaryWriter printing extensions write into a byte array and compare it
 * with text encoded in code page IBM865, and the last test checks the JSON built from price tiers.
 */
using System.IO;
using System.Linq;
using System.Text;
using POS;
using Xunit;

namespace POS.Tests
{
    public class TicketTests
    {
        /// <summary>
        /// Disposing the writer flushes it before ToArray, which still returns the buffered bytes
        /// after the stream is closed.
        /// </summary>
        static byte[] Write(System.Action<BinaryWriter> print)
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms)) print(bw);
            return ms.ToArray();
        }

        [Fact]
        public void MiddleTextPrintsTheLineInDoubleHeightAndGoesBackToNormal()
        {
            var bytes = Write(bw => bw.MiddleText("Total a pagar: $ 1.190"));
            var text = Encoding.GetEncoding("IBM865").GetBytes("Total a pagar: $ 1.190\n");
            // The expected output is the three-byte size command, then the text with its newline,
            // then the command that restores normal size.
            Assert.Equal(new byte[] { 27, 33, 0x10 }.Concat(text).Concat(new byte[] { 27, 33, 0 }), bytes);
        }

        [Fact]
        public void NormalFontSendsItsTextAloneAfterTheFontCommand()
        {
            var bytes = Write(bw => bw.NormalFont("Gracias por su compra"));
            // The leading space is part of NormalFont's output, not of its argument.
            var text = Encoding.GetEncoding("IBM865").GetBytes(" Gracias por su compra\n");
            Assert.Equal(new byte[] { 27, 33, 8 }.Concat(text), bytes);
        }

        [Fact]
        public void LongDescriptionsWrapAfterThirtyCharacters()
        {
            // The first line holds exactly thirty characters, so the break falls right after the
            // V.
            var bytes = Write(bw => bw.SendText("BICICLETA ARO 29 ALUMINIO 21 VELOCIDADES", 0));
            Assert.Equal("BICICLETA ARO 29 ALUMINIO 21 V\nELOCIDADES\n", Encoding.GetEncoding("IBM865").GetString(bytes));
        }

        [Fact]
        public void PriceTiersBecomeTheJsonTextThatIsSent()
        {
            var linea = new Linea();
            linea.addPrice(10, 900);
            linea.addPrice(50, 850.5);
            // Tiers keep their insertion order, and 900 serializes without a decimal part.
            Assert.Equal("[{\"price\":900,\"qty\":10},{\"price\":850.5,\"qty\":50}]", linea.getPrices().ToString());
        }
    }
}
