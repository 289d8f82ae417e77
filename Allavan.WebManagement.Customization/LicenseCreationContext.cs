/*
 * Bundles the inputs for creating a license: a required information dictionary plus an optional
 * project path, expiry flag and floating-license settings. Null strings are stored as empty
 * strings, so readers need no null checks.
 */
using System;
using System.Collections.Generic;

namespace Allavan.WebManagement.Customization {
	public sealed class LicenseCreationContext {
		/// <summary>
		/// Overload that sets the computer-and-user-name flag to false.
		/// </summary>
		public LicenseCreationContext(IDictionary<string, object> licenseInformation, string projectFilePath,
		                              bool? neverExpires,
		                              string floatingLicenseServiceUrl)
			: this(licenseInformation, projectFilePath, neverExpires, floatingLicenseServiceUrl, false) {
		}

		public LicenseCreationContext(IDictionary<string, object> licenseInformation, string projectFilePath,
		                              bool? neverExpires,
		                              string floatingLicenseServiceUrl, bool floatingLicenseSendComputerAndUserName) {
			this.LicenseInformation = licenseInformation ?? throw new ArgumentNullException("licenseInformation");
			this.ProjectFilePath = projectFilePath ?? string.Empty;
			// Stored as passed, so null stays distinct from true and false.
			this.NeverExpires = neverExpires;
			this.FloatingLicenseServiceUrl = floatingLicenseServiceUrl ?? string.Empty;
			this.FloatingLicenseSendComputerAndUserName = floatingLicenseSendComputerAndUserName;
		}

		/// <summary>
		/// Only the constructor assigns this, and it throws ArgumentNullException on null.
		/// </summary>
		public IDictionary<string, object> LicenseInformation { get; private set; }

		public string ProjectFilePath { get; set; }

		public bool? NeverExpires { get; set; }

		public string FloatingLicenseServiceUrl { get; set; }

		public bool FloatingLicenseSendComputerAndUserName { get; set; }
	}
}
