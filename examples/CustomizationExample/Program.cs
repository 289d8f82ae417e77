using System;
using System.Collections.Generic;
using Allavan.WebManagement.Customization;

namespace CustomizationExample
{
    /// <summary>
    /// Builds one of each customization contract and prints its properties.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Dictionary<string, object> information = new Dictionary<string, object>
            {
                { "Customer", "Example Ltd" },
                { "Seats", 5 }
            };

            LicenseCreationContext context = new LicenseCreationContext(information, null, null, null);
            Console.WriteLine("LicenseCreationContext");
            foreach (KeyValuePair<string, object> entry in context.LicenseInformation)
            {
                Console.WriteLine("  LicenseInformation[" + entry.Key + "] = " + entry.Value);
            }

            Console.WriteLine("  ProjectFilePath = \"" + context.ProjectFilePath + "\"");
            Console.WriteLine("  NeverExpires = " + (context.NeverExpires.HasValue ? context.NeverExpires.Value.ToString() : "null"));
            Console.WriteLine("  FloatingLicenseServiceUrl = \"" + context.FloatingLicenseServiceUrl + "\"");
            Console.WriteLine("  FloatingLicenseSendComputerAndUserName = " + context.FloatingLicenseSendComputerAndUserName);

            LicenseCreationResult result = new LicenseCreationResult(new byte[] { 0x4C, 0x49, 0x43, 0x01 });
            Console.WriteLine("LicenseCreationResult");
            Console.WriteLine("  Content = " + BitConverter.ToString(result.Content) + " (" + result.Content.Length + " bytes)");

            ManagementPageCustomizationContext page = new ManagementPageCustomizationContext
            {
                PageName = "Licenses",
                IsDashboard = true,
                Title = "License overview",
                BodyCssClass = "licenses-page"
            };
            Console.WriteLine("ManagementPageCustomizationContext");
            Console.WriteLine("  PageName = " + page.PageName);
            Console.WriteLine("  IsDashboard = " + page.IsDashboard);
            Console.WriteLine("  Title = " + page.Title);
            Console.WriteLine("  BodyCssClass = " + page.BodyCssClass);
        }
    }
}
