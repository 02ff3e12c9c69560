using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using BD = Borland.Delphi;

using Borland.Delphi;
namespace FendaTor.MindPad.DataModel.Core
{
	[Serializable]
	public partial class ModelIdentity : ICloneable
	{
		#region Fields

		static private IComparer FComparer;
		static private ModelIdentity FEmpty;
		private string FAuthor;
		private string FName;
		private string FVendorUrl;
		private Version FVersion;
		#endregion

		#region ctor

		public ModelIdentity(string AName, string AAuthor, Version AVersion, string AVendorUrl) 
		{
			FAuthor = AAuthor;
			FName = AName;
			FVendorUrl = AVendorUrl;
			FVersion = AVersion;
		}
		#endregion

		#region Operators

		/// <summary>
		/// Author and Name compare case-insensitively with the invariant culture. VendorUrl
		/// compares exactly, with null equal to "". Versions compare by value. For example
		/// ("Notes", "X", 1.0, null) equals ("NOTES", "x", 1.0, ""). Null equals only null.
		/// </summary>
		public static bool operator == ([In]ModelIdentity a, [In]ModelIdentity b) 
		{
			if ((object)a == null || (object)b == null)
				return (object)a == (object)b;
			return (FComparer.Compare(a.Author, b.Author) == 0) &&
				(FComparer.Compare(a.Name, b.Name) == 0) &&
				((a.VendorUrl ?? "") == (b.VendorUrl ?? "")) &&
				a.ModelVersion == b.ModelVersion;
		}

		public static bool operator != ([In]ModelIdentity a, [In]ModelIdentity b) 
		{
			if ((object)a == null || (object)b == null)
				return (object)a != (object)b;
			return (FComparer.Compare(a.Author, b.Author) != 0) ||
				(FComparer.Compare(a.Name, b.Name) != 0) ||
				((a.VendorUrl ?? "") != (b.VendorUrl ?? "")) || 
				a.ModelVersion != b.ModelVersion;
		}

		static ModelIdentity()
		{
			FComparer = CaseInsensitiveComparer.DefaultInvariant;
			// A shared instance with empty strings and version 1.0.0.0. Callers share it, so
			// changing its properties affects every user.
			FEmpty = new ModelIdentity("", "", new Version(1, 0,0,0), "");
		}
		#endregion

		#region Methods

		public object Clone() 
		{
			// The Version instance is shared, which is harmless because System.Version is
			// immutable.
			return new ModelIdentity(FName, FAuthor, FVersion, FVendorUrl);
		}

		/// <summary>
		/// GetHashCode returns hash for string returned by <see cref="ToString"/> method.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Gives "Name, Author, VendorUrl, Version=v", for example "Notes, X, , Version=1.0".
		/// </summary>
		public override string ToString()
		{
			return String.Format("{0}, {1}, {2}, Version={3}", FName, FAuthor, FVendorUrl, FVersion);
		}
		#endregion

		#region Props

		[Browsable(false)]
		public string Author  
		{
			get
			{
				return FAuthor;
			}
			set
			{
				FAuthor = value;
			}
		}

		[Browsable(false)]
		public string Name  
		{
			get
			{
				return FName;
			}
			set
			{
				FName = value;
			}
		}

		/// <summary>
		/// VendorURL
		/// </summary>
		[Browsable(false)]
		public string VendorUrl  
		{
			get
			{
				return FVendorUrl;
			}
			set
			{
				FVendorUrl = value;
			}
		}

		/// <summary>
		/// Version
		/// </summary>
		[Browsable(false)]
		public System.Version ModelVersion  
		{
			get
			{
				return FVersion;
			}
			set
			{
				FVersion = value;
			}
		}

		[Browsable(false)]
		public static ModelIdentity Empty  
		{
			get
			{
				return FEmpty;
			}
		}
		#endregion
	}
}
