/*
 * Sets the projection axes of a working view from a named view type and a rotation about world Z.
 * It first reads the active projection parameters through Megacad.Call, then picks fixed X and Y
 * axis vectors for the type. Without rotation it stores copies of them; otherwise it turns their x
 * and y components by -rotZ before storing them. After the initial read, only ppara.Xvec and
 * ppara.Yvec are written, and rotZ is taken in radians because it goes straight into Math.Cos and
 * Math.Sin.
 */
using ElvoRix.Locator;
using MTpro;
using System;
using static ElvoRix.Locator.Utils;
using VelraLin;
using ViewTypes = ElvoRix.MTpro.ViewTypes;

namespace AlsaZo
{
    public static class CWorkingViewDataExtension
    {
        public static void SetView(this CWorkingViewData view, ViewTypes type, Double rotZ)
        {
            // Starts from the active projection parameters, so unknown view types keep their
            // current axes.
            view.ppara = Megacad.Call.GetAktProjPara();

            // Each case sets only the components it needs, so the remaining components keep
            // whatever the constructor gave them.
            CVector3D xVec = new CVector3D();
            CVector3D yVec = new CVector3D();

            switch (type)
            {
                // TopView uses world X and Y unchanged, while BottomView keeps X and flips Y.
                case ViewTypes.TopView:
                    xVec.x = 1;
                    yVec.y = 1;
                    break;

                case ViewTypes.BottomView:
                    xVec.x = 1;
                    yVec.y = -1;
                    break;

                // The side views all keep world Z as the Y axis and differ only in X: FrontView
                // +x, BehindView -x, LeftView -y, RightView +y.
                case ViewTypes.FrontView:
                    xVec.x = 1;
                    yVec.z = 1;
                    break;

                case ViewTypes.BehindView:
                    xVec.x = -1;
                    yVec.z = 1;
                    break;

                case ViewTypes.LeftView:
                    xVec.y = -1;
                    yVec.z = 1;
                    break;

                case ViewTypes.RightView:
                    xVec.y = 1;
                    yVec.z = 1;
                    break;

                case ViewTypes.Isometric:
                    xVec.x = Math.Sqrt(2) / 2;
                    xVec.y = Math.Sqrt(2) / 2;

                    // The isometric Y axis is (-1, 1, 2)/sqrt(6), a unit vector perpendicular to
                    // X.
                    yVec.x = -0.408248290463863;
                    yVec.y = 0.408248290463863;
                    yVec.z = 0.816496580927726;
                    break;

                // These literals also form a unit X and a unit Y perpendicular to it; their dot
                // product works out to zero, like the isometric pair.
                case ViewTypes.Dimetric:
                    xVec.x = 0.935414346693485;
                    xVec.y = 0.353553390593274;

                    yVec.x = -0.117851130197758;
                    yVec.y = 0.311804782231162;
                    yVec.z = 0.942809041582063;
                    break;

                // The behind variants negate the x and y components of both axes of their front
                // counterparts and keep z, so the view looks from the opposite side.
                case ViewTypes.IsometricBehind:
                    xVec.x = -Math.Sqrt(2) / 2;
                    xVec.y = -Math.Sqrt(2) / 2;

                    yVec.x = 0.408248290463863;
                    yVec.y = -0.408248290463863;
                    yVec.z = 0.816496580927726;
                    break;

                case ViewTypes.DimetricBehind:
                    xVec.x = -0.935414346693485;
                    xVec.y = -0.353553390593274;

                    yVec.x = 0.117851130197758;
                    yVec.y = -0.311804782231162;
                    yVec.z = 0.942809041582063;
                    break;
                default:
                    xVec = view.ppara.Xvec;
                    yVec = view.ppara.Yvec;
                    break;
            }

            // With no rotation, clones are stored so the view does not share the vectors.
            if (rotZ == 0)
            {
                view.ppara.Xvec = xVec.Clone();
                view.ppara.Yvec = yVec.Clone();
                return;
            }

            // The screen axes are rotated about world Z by -rotZ; z is left unchanged.
            Double cosine = Math.Cos(-rotZ);
            Double sine = Math.Sin(-rotZ);

            // The originals are copied because xVec and yVec are overwritten in place.
            CVector3D x1 = xVec.Clone();
            CVector3D y1 = yVec.Clone();

            // For example, TopView with rotZ = PI/2 gives cosine 0 and sine -1, so X (1,0,0)
            // becomes (0,1,0) and Y (0,1,0) becomes (-1,0,0).
            xVec.x = x1.x * cosine + x1.y * sine;
            xVec.y = x1.y * cosine - x1.x * sine;

            yVec.x = y1.x * cosine + y1.y * sine;
            yVec.y = y1.y * cosine - y1.x * sine;

            view.ppara.Xvec = xVec;
            view.ppara.Yvec = yVec;
        }

    }
}
