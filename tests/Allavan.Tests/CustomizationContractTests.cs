using System;
using System.Collections.Generic;
using Allavan.WebManagement.Customization;
using Xunit;

namespace Allavan.Tests
{
    public class CustomizationContractTests
    {
        [Fact]
        public void LicenseCreationContextNormalisesItsArguments()
        {
            LicenseCreationContext context = new LicenseCreationContext(new Dictionary<string, object>(), null, null, null);

            Assert.Equal(string.Empty, context.ProjectFilePath);
            Assert.Equal(string.Empty, context.FloatingLicenseServiceUrl);
            Assert.Null(context.NeverExpires);
            Assert.False(context.FloatingLicenseSendComputerAndUserName);
        }

        [Fact]
        public void NullRequiredArgumentsAreRejected()
        {
            Assert.Throws<ArgumentNullException>(() => new LicenseCreationContext(null, "p", true, "u"));
            Assert.Throws<ArgumentNullException>(() => new LicenseCreationResult(null));
        }
    }
}
