/*
 * Declares the COM interface of the c_text grid as an embedded interop type, binding each member
 * to a dispatch id and passing strings as BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TEXTLib
{
	[ComImport, TypeIdentifier, Guid("7AE1DB6D-57CD-11D2-8B95-00C0F69079F5")]
	public interface Ic_text
	{
		/// <summary>
		/// Seen by COM as the TextArray indexed property, which CText uses for every cell read and
		/// write.
		/// </summary>
		[IndexerName("TextArray")]
		string this[short Col, short Row]
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		void RemoveRow(int Row);

		short Rows
		{
			[DispId(8)]
			get;
		}

		short Cols
		{
			[DispId(9)]
			get;
		}

		string TextData
		{
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(11)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		short TextdataColumnDivider
		{
			[DispId(20)]
			get;
			[DispId(20)]
			[param: In]
			set;
		}

		short TextdataRowDivider
		{
			[DispId(21)]
			get;
			[DispId(21)]
			[param: In]
			set;
		}

		[DispId(25)]
		void RemoveCol(short Col);
	}
}
