/*
 * Mutable holder of management page settings, each property starting at its type's default.
 */
namespace Allavan.WebManagement.Customization {
	public sealed class ManagementPageCustomizationContext {
		public string PageName { get; set; }

		public bool IsDashboard { get; set; }

		public string Title { get; set; }

		public string BodyCssClass { get; set; }
	}
}
