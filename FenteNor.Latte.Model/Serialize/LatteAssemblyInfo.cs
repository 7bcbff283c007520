using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

using FenteNor.Latte.Model;
using FenteNor.Latte.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// The <b>NamespaceDoc</b> class provides the documentation comments for the
	/// <b>FenteNor.Latte.Model.Serialize</b> namespace.
	/// </summary>
	/// <remarks>
	/// This file is part of the implementation of the cross-platform
	/// <b>Latte Object Model</b>.
	/// For further information please refer to
	/// "FenteNor4 Developer's Guide - The Latte Object Model.pptx".
	/// </remarks>
	class NamespaceDoc
	{
	}
}

namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// The <b>NamespaceDoc</b> class provides the documentation comments for the
	/// <b>FenteNor.Latte.Model.Constants</b> namespace.
	/// </summary>
	/// <remarks>
	/// This file is part of the implementation of the cross-platform
	/// <b>Latte Object Model</b>.
	/// For further information please refer to
	/// "FenteNor4 Developer's Guide - The Latte Object Model.pptx".
	/// </remarks>
	class NamespaceDoc
	{
	}
}
