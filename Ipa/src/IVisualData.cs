using System.Windows;

namespace Ipa {
	/// <summary>Interface for visual data objects.</summary>
	public interface IVisualData {
		/// <summary>Add VisualElemnt to grahic VisualDataList.</summary>
		void AddVisual(VisualElement visual);

		/// <summary>Clear all VisualData.</summary>
		void Clear();
	}
}
