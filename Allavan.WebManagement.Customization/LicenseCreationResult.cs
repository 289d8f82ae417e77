/*
 * Holds the bytes of a created license, and the constructor rejects null content.
 */
using System;

namespace Allavan.WebManagement.Customization {
	public sealed class LicenseCreationResult {
		public LicenseCreationResult(byte[] content) {
			this.Content = content ?? throw new ArgumentNullException("content");
		}

		public byte[] Content { get; set; }
	}
}
