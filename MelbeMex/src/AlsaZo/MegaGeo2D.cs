/*
 * Exposes a native two-dimensional geometry library to managed code as static methods that build
 * points, circles and lines from other points, circles, lines, angles, radii and offsets. Most
 * public methods follow the same path: they take the inputs by value, prepare an empty result,
 * call the private import of the same name, hand the result out through an out parameter and
 * return the status. ReverseLine and ReverseCircle differ because they pass the caller's struct
 * straight to the native side. GetLastError takes no inputs at all. The class holds no fields, so
 * no managed state links one call to the next.
 */
namespace AlsaZo
{
    namespace MegaGeo2D
    {
        /// <summary>
        /// Thin managed wrappers over the native MegaGeo2D.dll constructors. Each public method
        /// copies its inputs into locals because the native entry points take every struct by
        /// reference, then returns the native int status cast to M2Derrors.
        /// </summary>
        public static class MegaGeo2D
        {
            /// <summary>
            /// Native entry points: the prefix letter names the result kind (P point, C circle, L
            /// line) and the following letters name the inputs in parameter order. Argument order
            /// and types must match the native signatures exactly.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "P_C_A")]
            static private extern int P_C_A(ref Dcircle pCir, ref double pAngle, ref Dpoint pPnt);
            /// <summary>
            /// Two lines go in and one point comes out, and the written point is the last ref
            /// argument.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "P_L_L")]
            static private extern int P_L_L(ref Dline pLine1, ref Dline pLine2, ref Dpoint pPnt);
            /// <summary>
            /// The EntryPoint string selects the export, not the C# method name. Renaming the
            /// managed method keeps the binding, but a typo in the string is only reported on the
            /// first call, as an EntryPointNotFoundException.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "P_P_P")]
            static private extern int P_P_P(ref Dpoint pPnt1, ref Dpoint pPnt2, ref Dpoint pPnt);

           /// <summary>
           /// No CallingConvention is set, so the platform default for DllImport applies, and each
           /// native export must be declared to match it.
           /// </summary>
           [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_C_D")]
            static private extern int C_C_D(ref Dcircle pCir, ref double pdOffset, ref Dcircle pNewCir);
            /// <summary>
            /// Each of the four ref parameters is marshalled as a pointer, so the native side
            /// receives four pointers in exactly this order: three input circles, then the output.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_C_C_C")]
            static private extern int C_C_C_C(ref Dcircle pCir1, ref Dcircle pCir2, ref Dcircle pCir3, ref Dcircle pNewCir);
            /// <summary>
            /// The radius is sent as a pointer to a double rather than as a plain double, so the
            /// native signature must take a pointer in that position.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_C_C_R")]
            static private extern int C_C_C_R(ref Dcircle pCir1, ref Dcircle pCir2, ref double pdRadius, ref Dcircle pNewCir);
            /// <summary>
            /// Mixed input kinds keep the order given by the letters, so the line comes before the
            /// circle, and the wrapper below passes them in that same order.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_L_C_R")]
            static private extern int C_L_C_R(ref Dline pLine, ref Dcircle pCir, ref double pdRadius, ref Dcircle pNewCir);
            /// <summary>
            /// Nothing on the managed side checks the three lines against each other, so any input
            /// the native code cannot handle is reported only through the returned status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_L_L_L")]
            static private extern int C_L_L_L(ref Dline pLine1, ref Dline pLine2, ref Dline pLine3, ref Dcircle pNewCir);
            /// <summary>
            /// This has the same shape as C_C_C_R, with two lines in place of the circles, and the
            /// radius again travels by reference.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_L_L_R")]
            static private extern int C_L_L_R(ref Dline pLine1, ref Dline pLine2, ref double pdRadius, ref Dcircle pNewCir);
            /// <summary>
            /// C_L_P_R and C_P_L_R take the same input kinds in opposite order and bind to separate
            /// exports. Nothing here maps one onto the other.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_L_P_R")]
            static private extern int C_L_P_R(ref Dline pLine, ref Dpoint pPnt, ref double pdRadius, ref Dcircle pNewCir);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_L_R")]
            static private extern int C_P_L_R(ref Dpoint pPnt, ref Dline pLine, ref double pdRadius, ref Dcircle pNewCir);
            /// <summary>
            /// Unlike C_P_C_R below, this form takes no radius, so only the point, the circle and
            /// the output slot reach the native side.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_C")]
            static private extern int C_P_C(ref Dpoint pPnt, ref Dcircle pCir, ref Dcircle pNewCir);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_C_R")]
            static private extern int C_P_C_R(ref Dpoint pPnt, ref Dcircle pCir, ref double pdRadius, ref Dcircle pNewCir);
            /// <summary>
            /// This mirrors C_P_C_R with the circle and point swapped, and it has its own export
            /// rather than reusing that one.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_C_P_R")]
            static private extern int C_C_P_R(ref Dcircle pCir, ref Dpoint pPnt, ref double pdRadius, ref Dcircle pNewCir);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_L")]
            static private extern int C_P_L(ref Dpoint pPnt, ref Dline pLine, ref Dcircle pNewCir);
            /// <summary>
            /// iCircleSign is passed by value, unlike the doubles, so it must stay a plain int
            /// here.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_P")]
            static private extern int C_P_P(ref Dpoint pPnt1, ref Dpoint pPnt2, int iCircleSign, ref Dcircle pNewCir);
            /// <summary>
            /// The two points come first and the circle third, following the letters of the entry
            /// name.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_P_C")]
            static private extern int C_P_P_C(ref Dpoint pPnt1, ref Dpoint pPnt2, ref Dcircle pCir, ref Dcircle pNewCir);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_P_L")]
            static private extern int C_P_P_L(ref Dpoint pPnt1, ref Dpoint pPnt2, ref Dline pLine, ref Dcircle pNewCir);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_P_P")]
            static private extern int C_P_P_P(ref Dpoint pPnt1, ref Dpoint pPnt2, ref Dpoint pPnt3, ref Dcircle pNewCir);
            /// <summary>
            /// The points come first and the radius third, so this signature lines up with C_P_P_C
            /// and C_P_P_L except in the kind of the third input.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "C_P_P_R")]
            static private extern int C_P_P_R(ref Dpoint pPnt1, ref Dpoint pPnt2, ref double pdRadius, ref Dcircle pNewCir);

            /// <summary>
            /// The angle is passed by reference, as in P_C_A. The unit it is read in is decided by
            /// the native library, and nothing here converts it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_C_A")]
            static private extern int L_C_A(ref Dcircle pCir, ref double pdAngle, ref Dline pNewLine);
            /// <summary>
            /// The two sign integers travel by value between the circles; keep their positions when
            /// changing this signature.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_C_C")]
            static private extern int L_C_C(ref Dcircle pCir1, int iMultSign1, ref Dcircle pCir2, int iMultSign2, ref Dline pNewLine);
            /// <summary>
            /// The offset is passed through without validation, so zero or negative offsets reach
            /// the native side unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_L_D")]
            static private extern int L_L_D(ref Dline pLine, ref double pdOffset, ref Dline pNewLine);
            /// <summary>
            /// bOrtho is marshalled with the default bool marshalling; the native side must expect
            /// that size.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_L_P")]
            static private extern int L_L_P(ref Dline pLine, ref Dpoint pPnt, bool bOrtho, ref Dline pNewLine);
            /// <summary>
            /// L_P_C and L_C_P mirror each other in argument order and are bound to separate
            /// exports.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_P_C")]
            static private extern int L_P_C(ref Dpoint pPnt, ref Dcircle pCir, ref Dline pNewLine);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_C_P")]
            static private extern int L_C_P(ref Dcircle pCir, ref Dpoint pPnt, ref Dline pNewLine);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_P_A")]
            static private extern int L_P_A(ref Dpoint pPnt, ref double pdAngle, ref Dline pNewLine);
            /// <summary>
            /// Two points produce a line. Equal points are not filtered out here, so that case is
            /// left to the native status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "L_P_P")]
            static private extern int L_P_P(ref Dpoint pPnt1, ref Dpoint pPnt2, ref Dline pNewLine);
            
            /// <summary>
            /// bWantFirst is passed by value with the same default bool marshalling described for
            /// L_L_P.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "P_C_C")]
            static private extern int P_C_C(ref Dcircle pCir1, ref Dcircle pCir2, bool bWantFirst, ref Dpoint pNewPnt);
            /// <summary>
            /// This is the only import with two written outputs. The point comes first and the int
            /// count, sent as a pointer, comes after it, so the result is not the last argument
            /// here.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "P_L_C")]
            static private extern int P_L_C(ref Dline pLine, ref Dcircle pCir, bool bWantFirst, ref Dpoint pNewPnt, ref int piCnt);
            /// <summary>
            /// This call takes one struct and no separate output slot, so the native side reads and
            /// rewrites the same memory.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "M2D_ReverseLine")]
            static private extern int M2D_ReverseLine(ref Dline pLine);
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "M2D_ReverseCircle")]
            static private extern int M2D_ReverseCircle(ref Dcircle pCir);
            /// <summary>
            /// This takes no arguments, so its result depends on nothing the managed layer passes
            /// in for it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MegaGeo2D.dll", EntryPoint = "M2D_GetLastError")]
            static private extern int M2D_GetLastError();

            /// <summary>
            /// The input is copied to a local so the native call, which takes it by reference,
            /// works on the copy and the caller's value is left as passed.
            /// </summary>
            static public M2Derrors P_C_A(Dcircle cir, double ang, out Dpoint pnt)
            {
                Dcircle pCir = cir;
                double pAngle = ang;
                // The result starts as a default struct and is handed out even when the status
                // reports an error, so callers must check the returned code before using it.
                Dpoint pPnt = new Dpoint();
                
                // A zero or other status is not interpreted here; the raw int is cast to M2Derrors
                // unchanged.
                int ret = P_C_A(ref pCir, ref pAngle, ref pPnt);
                // C# requires the out parameter to be assigned before returning. It is set after
                // the native call so that it carries whatever the native side wrote into the
                // local.
                pnt = pPnt;

                return (M2Derrors)ret;
            }

            /// <summary>
            /// The two lines are forwarded in the caller's order. Nothing is sorted or compared, so
            /// swapping the arguments only changes what the native side sees.
            /// </summary>
            static public M2Derrors P_L_L(Dline line1, Dline line2, out Dpoint pnt)
            {
                Dline pLine1 = line1;
                Dline pLine2 = line2;
                Dpoint pPnt = new Dpoint();
            
                int ret = P_L_L(ref pLine1, ref pLine2, ref pPnt);
                pnt = pPnt;

                return (M2Derrors)ret;
            }

            static public M2Derrors P_P_P(Dpoint pnt1, Dpoint pnt2, out Dpoint pnt)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                Dpoint pPnt = new Dpoint();
            
                // The two input points and the output point are three distinct locals, so the
                // native write to the result cannot alter either input.
                int ret = P_P_P(ref pPnt1, ref pPnt2, ref pPnt);
                pnt = pPnt;

                return (M2Derrors)ret;
            }
            
            static public M2Derrors C_C_D(Dcircle cir, double offset, out Dcircle newCir)
            {
                Dcircle pCir = cir;
                double pdOffset = offset;
                Dcircle pNewCir = new Dcircle();
                
                // A zero offset is forwarded like any other value, and the wrapper does not
                // shortcut it by copying the input circle.
                int ret = C_C_D(ref pCir, ref pdOffset, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// The three circles reach the native entry in the caller's order. Equal circles are
            /// not screened here and show up only in the returned status.
            /// </summary>
            static public M2Derrors C_C_C_C(Dcircle cir1, Dcircle cir2, Dcircle cir3, out Dcircle cir)
            {
                Dcircle pCir1 = cir1;
                Dcircle pCir2 = cir2;
                Dcircle pCir3 = cir3;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_C_C_C(ref pCir1, ref pCir2, ref pCir3, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// rad goes to the native side as given, so a zero or negative radius is not rejected
            /// by the managed layer.
            /// </summary>
            static public M2Derrors C_C_C_R(Dcircle cir1, Dcircle cir2, double rad, out Dcircle cir)
            {
                Dcircle pCir1 = cir1;
                Dcircle pCir2 = cir2;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_C_C_R(ref pCir1, ref pCir2, ref pdRadius, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// The parameter types fix the line-then-circle order at compile time, because a circle
            /// cannot be passed where the line is expected.
            /// </summary>
            static public M2Derrors C_L_C_R(Dline line, Dcircle cir, double rad, out Dcircle newCir)
            {
                Dline pLine = line;
                Dcircle pCir = cir;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_L_C_R(ref pLine, ref pCir, ref pdRadius, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// The three lines are copied one by one and passed together with a fresh circle as the
            /// fourth pointer.
            /// </summary>
            static public M2Derrors C_L_L_L(Dline line1, Dline line2, Dline line3, out Dcircle cir)
            {
                Dline pLine1 = line1;
                Dline pLine2 = line2;
                Dline pLine3 = line3;
                Dcircle pNewCir = new Dcircle();

                int ret = C_L_L_L(ref pLine1, ref pLine2, ref pLine3, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_L_L_R(Dline line1, Dline line2, double rad, out Dcircle cir)
            {
                Dline pLine1 = line1;
                Dline pLine2 = line2;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_L_L_R(ref pLine1, ref pLine2, ref pdRadius, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// This is a separate name rather than an overload of C_P_L_R, so the compiler never
            /// chooses between the two; the caller picks the argument order explicitly.
            /// </summary>
            static public M2Derrors C_L_P_R(Dline line, Dpoint pnt, double rad, out Dcircle cir)
            {
                Dline pLine = line;
                Dpoint pPnt = pnt;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_L_P_R(ref pLine, ref pPnt, ref pdRadius, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_P_L_R(Dpoint pnt, Dline line, double rad, out Dcircle cir)
            {
                Dpoint pPnt = pnt;
                Dline pLine = line;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_L_R(ref pPnt, ref pLine, ref pdRadius, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// The point goes first and the circle second; the reversed order has no counterpart in
            /// this class.
            /// </summary>
            static public M2Derrors C_P_C(Dpoint pnt, Dcircle cir, out Dcircle newCir)
            {
                Dpoint pPnt = pnt;
                Dcircle pCir = cir;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_C(ref pPnt, ref pCir, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_P_C_R(Dpoint pnt, Dcircle cir, double rad, out Dcircle newCir)
            {
                Dpoint pPnt = pnt;
                Dcircle pCir = cir;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_C_R(ref pPnt, ref pCir, ref pdRadius, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// As with C_P_C_R, rad is not checked before the call.
            /// </summary>
            static public M2Derrors C_C_P_R(Dcircle cir, Dpoint pnt, double rad, out Dcircle newCir)
            {
                Dcircle pCir = cir;
                Dpoint pPnt = pnt;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_C_P_R(ref pCir, ref pPnt, ref pdRadius, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
   
            /// <summary>
            /// The point comes before the line here, the reverse of the L_L_P argument order.
            /// </summary>
            static public M2Derrors C_P_L(Dpoint pnt, Dline line, out Dcircle cir)
            {
                Dpoint pPnt = pnt;
                Dline pLine = line;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_L(ref pPnt, ref pLine, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// iCircleSign is forwarded untouched; its meaning is fixed by the native library.
            /// </summary>
            static public M2Derrors C_P_P(Dpoint pnt1, Dpoint pnt2, int iCircleSign, out Dcircle cir)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                Dcircle pNewCir = new Dcircle();

                // The sign is passed by value while the points go by reference, matching the
                // import above.
                int ret = C_P_P(ref pPnt1, ref pPnt2, iCircleSign, ref pNewCir);
                // The out circle is assigned whatever status comes back, so a failing sign value
                // still yields an assigned, possibly default, circle.
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_P_P_C(Dpoint pnt1, Dpoint pnt2, Dcircle cir, out Dcircle newCir)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                Dcircle pCir = cir;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_P_C(ref pPnt1, ref pPnt2, ref pCir, ref pNewCir);
                newCir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_P_P_L(Dpoint pnt1, Dpoint pnt2, Dline line, out Dcircle cir)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                Dline pLine = line;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_P_L(ref pPnt1, ref pPnt2, ref pLine, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// Equal points are not screened here, so such inputs show up only in the returned
            /// status.
            /// </summary>
            static public M2Derrors C_P_P_P(Dpoint pnt1, Dpoint pnt2, Dpoint pnt3, out Dcircle cir)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                Dpoint pPnt3 = pnt3;
                Dcircle pNewCir = new Dcircle();
                
                int ret = C_P_P_P(ref pPnt1, ref pPnt2, ref pPnt3, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }
            static public M2Derrors C_P_P_R(Dpoint pnt1, Dpoint pnt2, double rad, out Dcircle cir)
            {
                Dpoint pPnt1 = pnt1;
                Dpoint pPnt2 = pnt2;
                double pdRadius = rad;
                Dcircle pNewCir = new Dcircle();

                int ret = C_P_P_R(ref pPnt1, ref pPnt2, ref pdRadius, ref pNewCir);
                cir = pNewCir;

                return (M2Derrors)ret;
            }

            static public M2Derrors L_C_A(Dcircle cir, double ang, out Dline line)
            {
                Dcircle pCir = cir;
                double pdAngle = ang;
                Dline pNewLine = new Dline();

                // The angle local is handed over by reference, so any native write to it stays in
                // the local and never reaches the caller's ang.
                int ret = L_C_A(ref pCir, ref pdAngle, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// Each sign argument belongs to the circle before it, so the order is cir1, sign1,
            /// cir2, sign2.
            /// </summary>
            static public  M2Derrors L_C_C(Dcircle cir1, int iMultSign1, Dcircle cir2, int iMultSign2, out Dline line)
            {
                Dcircle pCir1 = cir1;
                Dcircle pCir2 = cir2;
                Dline pNewLine = new Dline();

                // For example, L_C_C(a, 1, b, -1, out l) reaches the native entry as a, 1, b, -1,
                // with the two circles by reference and the two ints by value.
                int ret = L_C_C(ref pCir1, iMultSign1, ref pCir2, iMultSign2, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }
            static public M2Derrors L_L_D(Dline line, double offset, out Dline newLine)
            {
                Dline pLine = line;
                double pdOffset = offset;
                Dline pNewLine = new Dline();

                int ret = L_L_D(ref pLine, ref pdOffset, ref pNewLine);
                newLine = pNewLine;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// bOrtho is forwarded unchanged. Under the default bool marshalling, true and false
            /// reach the native side as 1 and 0.
            /// </summary>
            static public M2Derrors L_L_P(Dline line, Dpoint pnt, bool bOrtho, out Dline newLine)
            {
                Dline pLine = line;
                Dpoint pPnt = pnt;
                Dline pNewLine = new Dline();

                // Only the line and the point go by reference here. The flag is copied by value,
                // so it needs no local.
                int ret = L_L_P(ref pLine, ref pPnt, bOrtho, ref pNewLine);
                newLine = pNewLine;

                return (M2Derrors)ret;
            }
            static public M2Derrors L_P_C(Dpoint pnt, Dcircle cir, out Dline line)
            {
                Dpoint pPnt = pnt;
                Dcircle pCir = cir;
                Dline pNewLine = new Dline();

                // The point and circle are passed in the order the name gives, unlike L_C_P, which
                // takes them the other way round.
                int ret = L_P_C(ref pPnt, ref pCir, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }
            static public M2Derrors L_C_P(Dcircle cir, Dpoint pnt, out Dline line)
            {
                Dcircle pCir = cir;
                Dpoint pPnt = pnt;
                Dline pNewLine = new Dline();

                int ret = L_C_P(ref pCir, ref pPnt, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }
            static public M2Derrors L_P_A(Dpoint pnt, double ang, out Dline line)
            {
                Dpoint pPnt = pnt;
                double pdAngle = ang;
                Dline pNewLine = new Dline();

                int ret = L_P_A(ref pPnt, ref pdAngle, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }
            static public M2Derrors L_P_P(Dpoint pnt1, Dpoint pnt2, out Dline line)
            {
                // The result struct is created before the inputs are copied. This order has no
                // effect, because nothing runs between these lines and the call.
                Dline pNewLine = new Dline();
                Dpoint pPnt1, pPnt2;

                pPnt1 = pnt1;
                pPnt2 = pnt2;

                int ret = L_P_P(ref pPnt1, ref pPnt2, ref pNewLine);
                line = pNewLine;

                return (M2Derrors)ret;
            }

            /// <summary>
            /// bWantFirst is forwarded to the native side to choose between intersection solutions.
            /// </summary>
            static public M2Derrors P_C_C(Dcircle cir1, Dcircle cir2, bool bWantFirst, out Dpoint pnt)
            {
                Dpoint pNewPnt = new Dpoint();
                // Both circles are declared first and assigned just below, which has the same
                // effect as the direct initialisation used in the other wrappers.
                Dcircle pCir1, pCir2;

                pCir1 = cir1;
                pCir2 = cir2;

                // The flag travels by value between the circles and the result, matching the
                // import's parameter order.
                int ret = P_C_C(ref pCir1, ref pCir2, bWantFirst, ref pNewPnt);
                pnt = pNewPnt;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// This overload also reports the count the native call wrote, starting from 0 if the
            /// call leaves it unset.
            /// </summary>
            static public M2Derrors P_L_C(Dline line, Dcircle cir, bool bWantFirst, out Dpoint pnt, out int cnt)
            {
                Dpoint pNewPnt = new Dpoint();
                Dline pLine;
                Dcircle pCir;
                // pCnt has to be definitely assigned before it can be passed by ref, so it is set
                // before the call.
                int pCnt = 0;

                pLine = line;
                pCir = cir;

                int ret = P_L_C(ref pLine, ref pCir, bWantFirst, ref pNewPnt, ref pCnt);
                pnt = pNewPnt;
                // The count is copied out after the native call, so it reflects the native write,
                // or the initial value if nothing was written.
                cnt = pCnt;

                return (M2Derrors)ret;
            }
            /// <summary>
            /// Same native call as the overload above, but the count it writes is discarded.
            /// </summary>
            static public M2Derrors P_L_C(Dline line, Dcircle cir, bool bWantFirst, out Dpoint pnt)
            {
                Dpoint pNewPnt = new Dpoint();
                Dline pLine;
                Dcircle pCir;
        
                // The value is still needed because the native entry always expects a count
                // pointer in this position, even though this overload drops it.
                int pCnt = 0;

                pLine = line;
                pCir = cir;

                int ret = P_L_C(ref pLine, ref pCir, bWantFirst, ref pNewPnt, ref pCnt);
                // Only the point is handed out, and the local count goes out of scope when the
                // method returns.
                pnt = pNewPnt;
                
                return (M2Derrors)ret;
            }

            /// <summary>
            /// The struct is passed straight through by reference, so the caller's line is changed
            /// in place.
            /// </summary>
            static public M2Derrors ReverseLine(ref Dline lin)
            {
                // No local copy is taken, so the caller's variable holds whatever the native call
                // leaves in it, whatever status is returned.
                return (M2Derrors)M2D_ReverseLine(ref lin);
            }
            /// <summary>
            /// The caller's circle is changed in place, as for ReverseLine.
            /// </summary>
            static public M2Derrors ReverseCircle(ref Dcircle cir)
            {
                // The returned code is cast like the other statuses, and the caller must check it
                // to know whether the in-place change succeeded.
                return (M2Derrors)M2D_ReverseCircle(ref cir);
            }
            
            
            /// <summary>
            /// Returns the native library's stored error code, cast the same way as the per-call
            /// statuses.
            /// </summary>
            static public M2Derrors GetLastError()
            {
                // This reads a code kept on the native side. It takes no struct and does not alter
                // any argument from earlier wrapper calls.
                return (M2Derrors)M2D_GetLastError();
            }
           
        }

    }
}
