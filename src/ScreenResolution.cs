using System;
using System.Collections.Generic;
using System.Collections;

namespace PelleVo
{
    /// <summary>
    /// A width-by-height pair ordered by width, then height, with an aspect label picked from four
    /// common ratios.
    /// </summary>
    public class ScreenResolution : IEquatable<ScreenResolution>, IComparable, IComparer
    {
        public int width;
        public int height;
        public string aspect;

        /// <summary>
        /// Leaves aspect null; ToString still gives "0x0" with no suffix.
        /// </summary>
        public ScreenResolution() {
            width = 0;
            height = 0;
        }

		public ScreenResolution(int w, int h) {
			width = w;
			height = h;
			CalcAspect();
		}

		/// <summary>
		/// Accepts ToString output: text from '(' on is dropped, so "1920x1080  (16:9)" reads 1920
		/// and 1080. Without exactly one 'x' both stay 0; non-numeric parts throw FormatException.
		/// </summary>
		public ScreenResolution(string resolution) {
			int cut = resolution.IndexOf('(');
			if (cut < 0) {
				cut = resolution.Length;
			}
			resolution = resolution.Substring(0, cut);

			string[] resolutions = resolution.Split('x');
			if (resolutions.Length == 2) {
				width = Convert.ToInt32(resolutions[0]);
				height = Convert.ToInt32(resolutions[1]);
			}
			CalcAspect();
		}

        protected void CalcAspect() {
            // Zero height yields infinity or NaN, which matches no ratio, so aspect ends up empty.
            float ratio = (float)width / (float)height;
            // The tolerance admits near ratios: 1366x768 is 1.7786, within 0.0009 of 16:9. The
            // first match in order wins.
            float error = 0.015f;

            if (Math.Abs(16.0f / 9.0f - ratio) < error) {
                aspect = "16:9";
            } else if (Math.Abs(4.0f / 3.0f - ratio) < error) {
                aspect = "4:3";
            } else if (Math.Abs(5.0f / 4.0f - ratio) < error) {
                aspect = "5:4";
            } else if (Math.Abs(16.0f / 10.0f - ratio) < error) {
                aspect = "16:10";
            } else {
                aspect = "";
            }
        }

        protected string FormatAspect() {
            if (aspect == null || aspect.Length == 0) {
                return "";
            }

            // The suffix starts with '(' so the string constructor can cut it off again.
            return "  (" + aspect + ")";
        }

        public override int GetHashCode()
        {
            // Agrees with Equals because the suffix is derived from width and height alone.
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            return width + "x" + height + FormatAspect();
        }

        public int CompareTo(ScreenResolution other)
        {
			if (width != other.width)
			{
				return width - other.width;
			}

			return height - other.height;
		}

		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
		/// </summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns>A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes obj in the sort order. Zero This instance occurs in the same position in the sort order as obj. Greater than zero This instance follows obj in the sort order.</returns>
		/// <exception cref="System.ArgumentException">obj is not the same type as this instance.</exception>
		public int CompareTo(object obj)
		{
			// Requires exactly ScreenResolution; a subclass instance throws ArgumentException.
			if (obj.GetType() != typeof(ScreenResolution))
			{
				throw new ArgumentException();
			}

			ScreenResolution other = (ScreenResolution)obj;
			if (width != other.width)
			{
				return width - other.width;
			}
			return height - other.height;
		}

		/// <summary>
		/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
		/// </summary>
		/// <param name="x">The first object to compare.</param><param name="y">The second object to compare.</param>
		/// <returns>
		/// A signed integer that indicates the relative values of <paramref name="x"/> and <paramref name="y"/>, as shown in the following table.Value Meaning Less than zero <paramref name="x"/> is less than <paramref name="y"/>. Zero <paramref name="x"/> equals <paramref name="y"/>. Greater than zero <paramref name="x"/> is greater than <paramref name="y"/>.</returns>
		/// <exception cref="T:System.ArgumentException"><paramref name="x"/> or <paramref name="y"/> is not a <see cref="ScreenResolution"/>.</exception>
		public int Compare(object x, object y)
		{
			// Uses only its arguments, never this instance, so any instance can act as the
			// IComparer.
			if (x.GetType() != typeof(ScreenResolution))
			{
				throw new ArgumentException();
			}
			if (y.GetType() != typeof(ScreenResolution))
			{
				throw new ArgumentException();
			}

			ScreenResolution ax = (ScreenResolution)x;
			ScreenResolution ay = (ScreenResolution)y;
			if (ax.width != ay.width)
			{
				return ax.width - ay.width;
			}
			return ax.height - ay.height;
		}

        public override bool Equals(object obj)
        {
            ScreenResolution sr = obj as ScreenResolution;
            if (sr != null) {
                return Equals(sr);
            }

            return false;
        }

		public bool Equals(ScreenResolution other)
		{
			// Aspect is ignored; only the dimensions decide equality.
			return width == other.width && height == other.height;
		}

		/// <summary>
		/// Strict on both axes: 1920x1080 contains 1280x720 but not 1920x720.
		/// </summary>
		public bool Contains(ScreenResolution other)
		{
			return other.width < width && other.height < height;
		}
	}

}
