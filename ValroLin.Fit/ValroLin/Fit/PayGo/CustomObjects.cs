/*
 * Holds the data types used to talk to the PayGo library. PW_Parameter is a managed record of one
 * field. PW_Menu and PW_GetData mirror native structures: they use sequential layout with ANSI
 * strings stored inline at fixed sizes, so the library can read and write them by offset.
 * getParametrosObrigatorios builds a fresh list of the four fields that open a transaction, taking
 * the name and version from Administracao and fixed text for the rest.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static ValroLin.Fit.PayGo.Enums;

namespace ValroLin.Fit.PayGo
{
    /// <summary>
    /// Data exchanged with the PayGo library: the fields of a transaction and the steps that
    /// PW_iExecTransac asks the automation to serve.
    /// </summary>
    public class CustomObjects
    {
        /// <summary>
        /// One transaction field: the E_PWINFO name, its numeric id and its value as text.
        /// </summary>
        public class PW_Parameter
        {
            /// <summary>
            /// The E_PWINFO member name as text, for example "PWINFO_AUTNAME" for code 21; the
            /// constructor does not check that the name and the code agree.
            /// </summary>
            public string parameterName;
            public ushort parameterCode;
            public string parameterValue;

            /// <summary>
            /// Stores the three values as given, with no checks; a null value is kept as null.
            /// </summary>
            public PW_Parameter(string parameterName, ushort parameterCode, string parameterValue)
            {
                this.parameterName = parameterName;
                this.parameterCode = parameterCode;
                this.parameterValue = parameterValue;
            }
        }

        /// <summary>
        /// Up to 20 menu options, each a text shown to the operator and the value sent back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct PW_Menu
        {
            /// <summary>
            /// ByValTStr with SizeConst 41 puts the text inline in a 41-byte ANSI buffer. The
            /// marshaler keeps room for the terminating null, so at most 40 characters survive and
            /// longer text is cut.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto5;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto6;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto7;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto8;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto9;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto10;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto11;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto12;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto13;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto14;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto15;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto16;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto17;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto18;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto19;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szTexto20;
            /// <summary>
            /// Values get 256 bytes each, so up to 255 characters. With the twenty 41-byte texts,
            /// the struct takes 20 × 41 + 20 × 256 = 5940 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor5;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor6;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor7;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor8;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor9;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor10;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor11;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor12;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor13;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor14;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor15;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor16;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor17;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor18;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor19;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szValor20;
        }

        /// <summary>
        /// One step asked for by PW_iExecTransac. bTipoDeDado holds one of the Constants.PWDAT_*
        /// kinds (0 ends the list) and wIdentificador the E_PWINFO field to fill.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct PW_GetData
        {
            /// <summary>
            /// Field order and types must match the native structure exactly, because sequential
            /// layout places each field by its position. Reordering or widening a field shifts
            /// every offset after it.
            /// </summary>
            public ushort wIdentificador;
            /// <summary>
            /// Compared against the byte-typed Constants.PWDAT_* values.
            /// </summary>
            public byte bTipoDeDado;
            /// <summary>
            /// Prompt text of up to 83 characters in an 84-byte inline buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 84)]
            public string szPrompt;
            public byte bNumOpcoesMenu;
            /// <summary>
            /// Embedded by value, not by pointer, so the full 5940-byte menu block sits inside each
            /// element of the array that PW_iExecTransac fills.
            /// </summary>
            public PW_Menu stMenu;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public string szMascaraDeCaptura;
            public byte bTiposEntradaPermitidos;
            public byte bValidacaoDado;
            public byte bOcultarDadosDigitados;
            public byte bItemInicial;
            /// <summary>
            /// Unsigned 32-bit and last, so it comes after the single-byte fields and any padding
            /// that sequential layout inserts before it.
            /// </summary>
            public uint ulTipoEntradaCartao;
        }

        /// <summary>
        /// The fields every transaction starts with: the automation's name, version, maker and
        /// capabilities, as the file-based exchange reports them (Administracao and field 706).
        /// </summary>
        public static List<PW_Parameter> getParametrosObrigatorios()
        {
            // Builds a new list on each call, so a caller may add transaction fields to it without
            // affecting other calls. The order is name, version, maker and capabilities, with ids
            // 21, 22, 23 and 36, and the capability value is the fixed text "4".
            return new List<PW_Parameter>
            {
                new PW_Parameter(E_PWINFO.PWINFO_AUTNAME.ToString(), (ushort)E_PWINFO.PWINFO_AUTNAME, Administracao.AutomacaoCertificada),
                new PW_Parameter(E_PWINFO.PWINFO_AUTVER.ToString(), (ushort)E_PWINFO.PWINFO_AUTVER, Administracao.VersaoAutomacao),
                new PW_Parameter(E_PWINFO.PWINFO_AUTDEV.ToString(), (ushort)E_PWINFO.PWINFO_AUTDEV, "EMPRESA EXEMPLO AUTOMACAO COMERCIAL"),
                new PW_Parameter(E_PWINFO.PWINFO_AUTCAP.ToString(), (ushort)E_PWINFO.PWINFO_AUTCAP, "4")
            };
        }
    }
}
