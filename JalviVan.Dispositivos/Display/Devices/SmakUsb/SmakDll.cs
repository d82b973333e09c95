/*
 * Declares P/Invoke bindings to the native sk_access.dll, one static method per exported function,
 * and keeps no state of its own. Each EntryPoint repeats the method name, so the C# name can
 * change without losing its binding, but the export name must match exactly. The runtime loads the
 * library and resolves an entry point on the first call. A missing DLL or export therefore
 * surfaces as an exception from that call, not at startup. SmakUSBDisplay calls Clear_Disp, Disp
 * and Gotoxy.
 */
using System.Runtime.InteropServices;

namespace JalviVan.Dispositivos.Display.Devices.SmakUsb
{
    public class SmakDll
    {
        /// <summary>
        /// No CharSet is given, so the char is marshalled as a single ANSI byte under the default
        /// setting, and characters outside the active code page may not arrive unchanged.
        /// </summary>
        [DllImport("sk_access.dll", EntryPoint = "Disp_Char")]
        public static extern void Disp_Char(char data);
        /// <summary>
        /// Takes the column as x and the row as y; SmakUSBDisplay.Posicionar reorders its (line,
        /// column) arguments to match.
        /// </summary>
        [DllImport("sk_access.dll", EntryPoint = "Gotoxy")]
        public static extern void Gotoxy(int x, int y);
        /// <summary>
        /// The string is passed as a null-terminated ANSI copy under the default CharSet, so
        /// non-ASCII characters depend on the system code page; clDisplay strips accents before
        /// text reaches here.
        /// </summary>
        [DllImport("sk_access.dll", EntryPoint = "Disp")]
        public static extern void Disp(string data);
        [DllImport("sk_access.dll", EntryPoint = "Clear_Disp")]
        public static extern void Clear_Disp();
        [DllImport("sk_access.dll", EntryPoint = "Back_Space")]
        public static extern void Back_Space();
        [DllImport("sk_access.dll", EntryPoint = "Carriage_Return")]
        public static extern void Carriage_Return();
        [DllImport("sk_access.dll", EntryPoint = "Clear_L1")]
        public static extern void Clear_L1();
        [DllImport("sk_access.dll", EntryPoint = "Clear_L2")]
        public static extern void Clear_L2();
        [DllImport("sk_access.dll", EntryPoint = "Cursor_Blink")]
        public static extern void Cursor_Blink();
        [DllImport("sk_access.dll", EntryPoint = "Cursor_Off")]
        public static extern void Cursor_Off();
        [DllImport("sk_access.dll", EntryPoint = "Cursor_On")]
        public static extern void Cursor_On();
        [DllImport("sk_access.dll", EntryPoint = "Disable_Keyboard")]
        public static extern void Disable_Keyboard();
        [DllImport("sk_access.dll", EntryPoint = "Enable_Keyboard")]
        public static extern void Enable_Keyboard();
        [DllImport("sk_access.dll", EntryPoint = "Free_Sk_Access")]
        public static extern void Free_Sk_Access();
        [DllImport("sk_access.dll", EntryPoint = "Keyb_Reset")]
        public static extern void Keyb_Reset();
        [DllImport("sk_access.dll", EntryPoint = "Line_Feed")]
        public static extern void Line_Feed();
        [DllImport("sk_access.dll", EntryPoint = "Log_Off")]
        public static extern void Log_Off();
        [DllImport("sk_access.dll", EntryPoint = "Prog_Block")]
        public static extern void Prog_Block();
        [DllImport("sk_access.dll", EntryPoint = "Redirect")]
        public static extern void Redirect();
        [DllImport("sk_access.dll", EntryPoint = "Reset_Interface")]
        public static extern void Reset_Interface();
        /// <summary>
        /// Mode, scroll, beep, echo, page, password and LED settings are each exposed as a
        /// parameterless On/Off pair rather than one call taking a flag.
        /// </summary>
        [DllImport("sk_access.dll", EntryPoint = "S_Mode_Off")]
        public static extern void S_Mode_Off();
        [DllImport("sk_access.dll", EntryPoint = "S_Mode_On")]
        public static extern void S_Mode_On();
        [DllImport("sk_access.dll", EntryPoint = "Scroll_Enable_Off")]
        public static extern void Scroll_Enable_Off();
        [DllImport("sk_access.dll", EntryPoint = "Scroll_Enable_On")]
        public static extern void Scroll_Enable_On();
        [DllImport("sk_access.dll", EntryPoint = "Set_Beep_Off")]
        public static extern void Set_Beep_Off();
        [DllImport("sk_access.dll", EntryPoint = "Set_Beep_On")]
        public static extern void Set_Beep_On();
        [DllImport("sk_access.dll", EntryPoint = "Set_Eco_Off")]
        public static extern void Set_Eco_Off();
        [DllImport("sk_access.dll", EntryPoint = "Set_Eco_On")]
        public static extern void Set_Eco_On();
        [DllImport("sk_access.dll", EntryPoint = "Set_Page0")]
        public static extern void Set_Page0();
        [DllImport("sk_access.dll", EntryPoint = "Set_Page1")]
        public static extern void Set_Page1();
        [DllImport("sk_access.dll", EntryPoint = "Set_Psw_Off")]
        public static extern void Set_Psw_Off();
        [DllImport("sk_access.dll", EntryPoint = "Set_Psw_On")]
        public static extern void Set_Psw_On();
        [DllImport("sk_access.dll", EntryPoint = "Update_Leds_Off")]
        public static extern void Update_Leds_Off();
        [DllImport("sk_access.dll", EntryPoint = "Update_Leds_On")]
        public static extern void Update_Leds_On();

    }
}
