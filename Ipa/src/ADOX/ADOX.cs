/*
 * COM interop interfaces for ADOX catalog collections (tables, indexes, properties) and a single
 * property value. Each interface is matched to its COM counterpart by its Guid; ComImport and
 * TypeIdentifier let the runtime treat it as that COM type. Each member is bound by its DispId,
 * and its body runs in the COM object, not in .NET. Parameters and values marked
 * UnmanagedType.Struct cross as VARIANTs, so any object can be passed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using ADOX;

namespace ADOX
{
	[Guid("00000611-0000-0010-8000-00AA006D2EA4")]
	[DefaultMember("Item")]
	[TypeIdentifier]
	[ComImport]
	public interface Tables : _Collection
	{
		/// <summary>
		/// Adds the given item to the COM collection; the item crosses as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item);
	}

	/// <summary>
	/// Base of the ADOX collections; none of its members is called here.
	/// </summary>
	[Guid("00000512-0000-0010-8000-00AA006D2EA4")]
	[TypeIdentifier]
	[ComImport]
	public interface _Collection
	{
	}

	[Guid("00000504-0000-0010-8000-00AA006D2EA4")]
	[ComImport]
	[TypeIdentifier]
	public interface Properties : _Collection
	{
		/// <summary>
		/// DispId 0 makes this the default member; the key crosses as a VARIANT.
		/// </summary>
		[DispId(0)]
		Property this[[MarshalAs(UnmanagedType.Struct)] [In] object Item]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}
	}

	[TypeIdentifier]
	[Guid("00000503-0000-0010-8000-00AA006D2EA4")]
	[DefaultMember("Value")]
	[ComImport]
	public interface Property
	{
		/// <summary>
		/// Default member of a property, read and written as a VARIANT.
		/// </summary>
		[DispId(0)]
		object Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(0)]
			get;
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			set;
		}
	}

	[TypeIdentifier]
	[Guid("00000620-0000-0010-8000-00AA006D2EA4")]
	[DefaultMember("Item")]
	[ComImport]
	public interface Indexes : _Collection
	{
		/// <summary>
		/// Columns is optional, so an index can be appended without naming columns in the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		void Append([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object Columns);
	}
}
