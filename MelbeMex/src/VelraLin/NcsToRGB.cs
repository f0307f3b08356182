/*
 * Turns an NCS colour notation such as NCS 1050-Y90R into an RGB Color. The input is normalised
 * and matched by a regular expression, whose groups give blackness, chromaticness, the hue letter
 * and the hue percentage. A chromatic hue gets three shares, one each for red, green and blue,
 * from piecewise circle-arc formulas. These shares are pulled toward their average by the
 * chromaticness, scaled so the largest is 1, then darkened by the blackness. Neutral N colours map
 * straight to a grey level, and input that fails to parse or has an unknown hue letter gives
 * Color.Black.
 */
using System.Drawing;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelraLin {
    public class NcsToRGB {
        public static Color Convert(string ncsString) {
            double a;
            double b;

            double Bpr = 0;
            double Vpr = 0;
            double Cpr;
            double d;
            double w;
            double r;
            double v;
            double x;
            double y;
            double z;
            double factor;
            int red;
            int green;
            int blue;

            // Normalising first lets looser input match: ncs 1050-y90r becomes NCS 1050-Y90R once
            // NCS gets a trailing space and the doubled space is reduced back to one.
            ncsString = ncsString.Trim().ToUpper();
            ncsString = ncsString.Replace("(", "");
            ncsString = ncsString.Replace(")", "");
            ncsString = ncsString.Replace("NCS", "NCS ");
            ncsString = ncsString.Replace("  ", " ");

            if(ncsString.IndexOf("NCS") == -1) {
                ncsString = "NCS " + ncsString;
            }

            // Group 1 is blackness and group 2 is chromaticness, two digits each. Group 3 is the
            // first hue letter and group 4 is the optional percentage toward the second hue.
            Match ncs = Regex.Match(ncsString, @"^(?:NCS|NCS\sS)\s(\d{2})(\d{2})-(N|[A-Z])(\d{2})?([A-Z])?$", RegexOptions.ECMAScript);
            string[] ncsParts = ncs.Groups.Cast<Group>().Select(m => m.Value).ToArray();
            if(ncsParts == null || ncsParts.Length == 0 || (ncsParts.Length == 1 && string.IsNullOrEmpty(ncsParts[0]))) {
                return Color.Black;
            }

            a = MtConvert.StrToInt(ncsParts[1]);
            b = MtConvert.StrToInt(ncsParts[2]);
            string ho = ncsParts[3];
            // Only N, Y, R, B and G pass; an empty hue group left by input that did not match also
            // ends here with black.
            if(ho != "N" && ho != "Y" && ho != "R" && ho != "B" && ho != "G") {
                return Color.Black;
            }

            Cpr = 0;
            // Cpr is the hue percentage, 90 for Y90R. It picks the arc in each block below and is
            // later reused to hold the green share.
            if(ncsParts.Length >= 5) {
                Cpr = MtConvert.StrToInt(ncsParts[4]);
            }

            if(ho != "N") {

                // d is the darkening applied at the end: blackness 10 gives 5.25, blackness 5
                // gives 0, and blackness 0 gives -5.25, which brightens the colour and can push
                // channels past 255.
                d = 1.05 * a - 5.25;
                w = b;
                #region CALCULATION black
                if(ho == "Y" && Cpr <= 60) {
                    Bpr = 1;
                } else if((ho == "Y" && Cpr > 60) || (ho == "R" && Cpr <= 80)) {
                    if(ho == "Y") {
                        r = Cpr - 60;
                    } else {
                        r = Cpr + 40;
                    }
                    // Bpr is the red share, and the arcs meet at their boundaries: at Y60R, r is
                    // 0, so (122 - 22) / 100 = 1, the same as the flat 1 used up to 60.
                    Bpr = (Math.Sqrt(Math.Pow(122, 2) - Math.Pow((r), 2)) - 22) / 100;
                } else if((ho == "R" && Cpr > 80) || ho == "B") {
                    Bpr = 0;
                } else if(ho == "G") {
                    r = Cpr - 170;
                    Bpr = (Math.Sqrt(33800 - Math.Pow((r), 2)) - 70) / 100;
                }
                #endregion

                #region CALCULATION white
                // Vpr is the blue share, built the same way from its own arcs around the hue
                // circle.
                if(ho == "Y" && Cpr <= 80) {
                    Vpr = 0;
                } else if((ho == "Y" && Cpr > 80) || (ho == "R" && Cpr <= 60)) {
                    if(ho == "Y") {
                        r = Cpr - 80 + 20.5;
                    } else {
                        r = Cpr + 20 + 20.5;
                    }
                    Vpr = (104 - Math.Sqrt(Math.Pow(106, 2) - Math.Pow((r), 2))) / 100;

                } else if((ho == "R" && Cpr > 60) || (ho == "B" && Cpr <= 80)) {
                    if(ho == "R") {
                        r = Cpr - 60 - 60;
                    } else {
                        r = Cpr + 40 - 60;
                    }
                    Vpr = (Math.Sqrt(Math.Pow(100, 2) - Math.Pow((r), 2)) - 10) / 100;
                } else if((ho == "B" && Cpr > 80) || (ho == "G" && Cpr <= 40)) {
                    if(ho == "B") {
                        r = Cpr - 80 - 131;
                    } else {
                        r = Cpr + 20 - 131;
                    }
                    Vpr = (122 - Math.Sqrt(Math.Pow(141, 2) - Math.Pow((r), 2))) / 100;
                } else if(ho == "G" && Cpr > 40) {
                    Vpr = 0;
                }
                #endregion

                #region CALCULATION chroma
                if(ho == "Y") {
                    // Each hue's share runs on into the next one's: yellow's 0.85 falls to red's 0
                    // at Y100R, and green's 0.9 to yellow's 0.85 at G100Y.
                    Cpr = (85 - 0.85 * Cpr) / 100;
                } else if(ho == "R" && Cpr <= 60) {
                    // Red hues from R through R60B have no green share.
                    Cpr = 0;
                } else if(ho == "R" && Cpr > 60) {
                    r = Cpr - 60 + 35;
                    Cpr = (67.5 - Math.Sqrt(Math.Pow(76, 2) - Math.Pow((r), 2))) / 100;
                } else if(ho == "B" && Cpr <= 60) {
                    r = 1 * Cpr - 68.5;
                    Cpr = (6.5 + Math.Sqrt(7044.5 - Math.Pow((r), 2))) / 100;
                } else if((ho == "B" && Cpr > 60) || (ho == "G" && Cpr <= 60)) {
                    // Blue past B60G and green up to G60Y share a flat 0.9 green share.
                    Cpr = .9;
                } else if(ho == "G" && Cpr > 60) {
                    r = Cpr - 60;
                    Cpr = (90 - r / 8) / 100;
                }
                #endregion

                // Calculate the gray average
                r = (Bpr + Cpr + Vpr) / 3;

                // Intermediate values, relative black
                y = (r - Bpr) * (100 - w) / 100 + Bpr;
                // Intermediate values, relative chroma
                x = (r - Cpr) * (100 - w) / 100 + Cpr;
                // Intermediate values, relative white
                z = (r - Vpr) * (100 - w) / 100 + Vpr;

                // Select the maximum of intermediate values
                if (y > x && y > z) {
                    // The comparisons are strict, so a tie for largest falls to the average. The
                    // average is smaller, so the scaled channels can overshoot and depend on the
                    // clamps below.
                    v = y;
                } else if (x > y && x > z) {
                    v = x;
                } else if (z > y && z > x) {
                    v = z;
                } else {
                    v = (y + x + z) / 3;
                }

                // Calculate the factor
                factor = (1 / v);

                // Apply the factor for intermediate values
                red = (int)Math.Floor(y * factor * (100 - d) / 100 * 255);
                // Worked case NCS 1050-Y90R: Bpr 0.9625, Cpr 0.085, Vpr 0.0248 and w 50 give y
                // 0.660, x 0.221 and z 0.191. y is largest and d is 5.25, so the colour comes out
                // near (241, 80, 69).
                green = (int)Math.Floor(x * factor * (100 - d) / 100 * 255);
                blue = (int)Math.Floor(z * factor * (100 - d) / 100 * 255);

                // final values of the rgb
                if (red > 255) {
                    red = 255;
                }
                if (green > 255) {
                    green = 255;
                }
                if (blue > 255) {
                    blue = 255;
                }

                if (red < 0) {
                    red = 0;
                }
                if (green < 0) {
                    green = 0;
                }
                if (blue < 0) {
                    blue = 0;
                }
            } else {
                // Neutral colors
                int nr = (int)Math.Floor(((1 - a / 100)) * 255);

                // Blackness 50 gives floor(0.5 * 255) = 127 on all three channels, and blackness 0
                // gives white.
                if (nr > 255) {
                    nr = 255;
                }
                if (nr < 0) {
                    nr = 0;
                }
                red = nr;
                green = nr;
                blue = nr;
            }

            return Color.FromArgb(red, green, blue);
        }
    }
}
