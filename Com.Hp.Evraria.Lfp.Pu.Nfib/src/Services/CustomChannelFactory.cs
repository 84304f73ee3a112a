/*
 * Builds a WCF channel factory whose endpoint is described from a separately named configuration
 * file instead of the application's own config. The constructor stores the file path, endpoint
 * name and optional address override, then calls InitializeEndpoint, which leads WCF to call the
 * overridden CreateDescription. That method opens the mapped file and picks the client endpoint
 * whose contract and name both match. It then fills in binding, address and behaviors only where
 * the base description left them empty. The static helpers turn configuration elements into
 * binding, behavior and identity objects, and each returns null or does nothing when it finds
 * nothing to build.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Services
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Description;
    using System.Xml.Serialization;
    using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
    using log4net;

    /// <summary>
    /// Class to approach the Client Channel Factory
    /// </summary>
    /// <typeparam name="T">Represents a contract type</typeparam>
    public class CustomChannelFactory<T> : ChannelFactory<T>
    {
        /// <summary>
        /// Represents the logger
        /// </summary>
        private static ILog logger = NFiboLogger.Log4NetLogger;

        /// <summary>
        /// Represents the name.
        /// </summary>
        private string name;

        /// <summary>
        /// Represents an Address Name.
        /// </summary>
        private Uri addressName;

        /// <summary>
        /// Represents the location of the configuration file.
        /// </summary>
        private string configurationPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the CustomChannelFactory class.
        /// </summary>
        /// <param name="configurationPath">Configuration file path</param>
        /// <param name="name">A Contract Name</param>
        /// <param name="addressName">Address name</param>
        public CustomChannelFactory(string configurationPath, string name, string addressName)
            : base(typeof(T))
        {
            // When either the path or the name is null or empty, nothing is stored and
            // InitializeEndpoint is not called here, so no description is built from the file.
            if (!string.IsNullOrEmpty(configurationPath) && !string.IsNullOrEmpty(name))
            {
                this.configurationPath = configurationPath;
                this.name = name;
                // An empty or null addressName becomes null, which later makes CreateDescription
                // fall back to the address written in the configuration file.
                this.addressName = !string.IsNullOrEmpty(addressName) ? new Uri(addressName) : null;
                // The three fields must be assigned before this call, because it leads into
                // CreateDescription, which reads them. The null configuration name and null
                // address leave the endpoint details to that override.
                this.InitializeEndpoint((string)null, (EndpointAddress)null);
            }
        }

        /// <summary>
        /// Create the description
        /// </summary>
        /// <returns>Returns a service endpoint</returns>
        protected override ServiceEndpoint CreateDescription()
        {
            logger.Info("CustomChannelFactory:CreateDescription() - CreateDescription() method is starting.");

            // The base description supplies the contract; the steps below only fill the binding,
            // address and behaviors it left unset.
            ServiceEndpoint result = base.CreateDescription();

            // The file name is resolved against the folder of the executing assembly, not the
            // current working directory.
            ExeConfigurationFileMap cip = MakeExecuteApplicationAbsolutePath(this.configurationPath);

            System.Configuration.Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(cip, ConfigurationUserLevel.None);

            ServiceModelSectionGroup group = ServiceModelSectionGroup.GetSectionGroup(cfg);

            logger.Info("CustomChannelFactory:CreateDescription() - cip.config loaded - File path: " + cfg.AppSettings.CurrentConfiguration.FilePath);

            ChannelEndpointElement selectedChannel = null;

            // An entry is chosen only when both its contract matches the contract's configuration
            // name and its name matches the constructor's name. The first such entry wins, and
            // later duplicates are ignored.
            foreach (ChannelEndpointElement elem in @group.Client.Endpoints)
            {
                if (elem.Contract == result.Contract.ConfigurationName && elem.Name == this.name)
                {
                    logger.Info("CustomChannelFactory:CreateDescription() - ChannelEndpointElement address: " + elem.Address);
                    logger.Info("CustomChannelFactory:CreateDescription() - ChannelEndpointElement name: " + elem.Name);

                    selectedChannel = elem;
                    break;
                }
            }

            // With no matching entry, the description keeps whatever the base call produced and
            // nothing is read from the file.
            if (selectedChannel != null)
            {
                if (result.Binding == null)
                {
                    // Only the binding type name is passed on, so the endpoint's own
                    // bindingConfiguration attribute is not consulted. CreateBinding returns null
                    // when that binding section has no configured entries.
                    result.Binding = CreateBinding(selectedChannel.Binding, group);
                }

                if (result.Address == null)
                {
                    // A non-null addressName overrides the file's address, but the identity and
                    // headers still come from the matched file entry.
                    result.Address = new EndpointAddress((this.addressName != null) ? this.addressName : selectedChannel.Address, GetIdentity(selectedChannel.Identity), selectedChannel.Headers.Headers);
                }

                // Behaviors from the file are added only when the description has none yet, so
                // they are never stacked on top of existing behaviors.
                if (result.Behaviors.Count == 0 && !string.IsNullOrEmpty(selectedChannel.BehaviorConfiguration))
                {
                    AddBehaviors(selectedChannel.BehaviorConfiguration, result, group);
                }

                // The endpoint is renamed to the contract string from the file, not to the
                // endpoint name used for matching.
                result.Name = selectedChannel.Contract;
            }

            logger.Info("CustomChannelFactory:CreateDescription() - ServiceEnpoint object: ");
            logger.Info("CustomChannelFactory:CreateDescription() -         Address: " + result.Address);
            logger.Info("CustomChannelFactory:CreateDescription() -         Endpoint name: " + result.Name);
            logger.Info("CustomChannelFactory:CreateDescription() -         Binding: " + result.Binding.Name);
            logger.Info("CustomChannelFactory:CreateDescription() -         ContractType: " + result.Contract.ContractType.Name);
            logger.Info("CustomChannelFactory:CreateDescription() -         URI: " + result.ListenUri.AbsoluteUri.ToString());

            logger.Info("CustomChannelFactory:CreateDescription() - CreateDescription() method finished.");

            return result;
        }

        /// <summary>
        /// Create a Binding. 
        /// </summary>
        /// <param name="bindingName">Represents a binding name.</param>
        /// <param name="group">Represents a group.</param>
        /// <returns>Returns the binding.</returns>
        private static Binding CreateBinding(string bindingName, ServiceModelSectionGroup group)
        {
            // Only the first configured binding under this binding type is used. For example, with
            // two basicHttpBinding entries, the first one's settings are applied whichever one the
            // endpoint names.
            BindingCollectionElement bindingElement = group.Bindings[bindingName];
            if (bindingElement.ConfiguredBindings.Count > 0)
            {
                IBindingConfigurationElement configurationElement = bindingElement.ConfiguredBindings[0];
                Binding binding = GetBinding(configurationElement);

                if (configurationElement != null)
                {
                    // ApplyConfiguration copies the configured settings such as timeouts and
                    // security onto the freshly created default binding.
                    configurationElement.ApplyConfiguration(binding);
                }

                return binding;
            }

            return null;
        }

        /// <summary>
        /// Add the behavior.
        /// </summary>
        /// <param name="behaviorConfiguration">Represents a destination.</param>
        /// <param name="serviceEndpoint">Represents a service endpoint.</param>
        /// <param name="group">Represents a group.</param>
        private static void AddBehaviors(string behaviorConfiguration, ServiceEndpoint serviceEndpoint, ServiceModelSectionGroup group)
        {
            // The behavior configuration name must exist in the file's endpointBehaviors section.
            EndpointBehaviorElement behaviorElement = group.Behaviors.EndpointBehaviors[behaviorConfiguration];
            for (int i = 0; i < behaviorElement.Count; i++)
            {
                BehaviorExtensionElement extension = behaviorElement[i];
                // CreateBehavior is not public on BehaviorExtensionElement, so it is reached
                // through reflection. Each extension produces one behavior object, and null
                // results are skipped.
                object behavior = extension.GetType().InvokeMember("CreateBehavior", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, extension, null, System.Globalization.CultureInfo.InvariantCulture);
                if (behavior != null)
                {
                    serviceEndpoint.Behaviors.Add((IEndpointBehavior)behavior);
                }
            }
        }

        /// <summary>
        /// Gets an identity
        /// </summary>
        /// <param name="element">Represents an endpoint identity</param>
        /// <returns>Returns the incoming identity.</returns>
        private static EndpointIdentity GetIdentity(IdentityElement element)
        {
            EndpointIdentity identity = null;
            PropertyInformationCollection properties = element.ElementInformation.Properties;
            // Identity kinds are checked in a fixed order: UPN, SPN, DNS, RSA and then
            // certificate. Only values explicitly set in the file count, not defaults, and the
            // first one found wins. If none is set, null is returned and the address carries no
            // identity.
            if (properties["userPrincipalName"].ValueOrigin != PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateUpnIdentity(element.UserPrincipalName.Value);
            }

            if (properties["servicePrincipalName"].ValueOrigin != PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateSpnIdentity(element.ServicePrincipalName.Value);
            }

            if (properties["dns"].ValueOrigin != PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateDnsIdentity(element.Dns.Value);
            }

            if (properties["rsa"].ValueOrigin != PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateRsaIdentity(element.Rsa.Value);
            }

            if (properties["certificate"].ValueOrigin != PropertyValueOrigin.Default)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2Collection supportingCertificates = new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
                // The certificate value is base64 text. The first certificate becomes the primary
                // identity and any others are passed along as supporting certificates.
                supportingCertificates.Import(Convert.FromBase64String(element.Certificate.EncodedValue));
                if (supportingCertificates.Count == 0)
                {
                    throw new InvalidOperationException("Unable to load certificate identity");
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2 primaryCertificate = supportingCertificates[0];
                supportingCertificates.RemoveAt(0);
                return EndpointIdentity.CreateX509CertificateIdentity(primaryCertificate, supportingCertificates);
            }

            return identity;
        }

        /// <summary>
        /// Gets a binding.
        /// </summary>
        /// <param name="configurationElement">Represents binding configuration.</param>
        /// <returns>Returns the binding.</returns>
        private static Binding GetBinding(IBindingConfigurationElement configurationElement)
        {
            // Each branch maps a configuration element type to a new binding with default
            // settings, which CreateBinding then configures. Any element type not listed here
            // yields null.
            if (configurationElement is WebHttpBindingElement)
            {
                return new WebHttpBinding();
            }

            if (configurationElement is CustomBindingElement)
            {
                return new CustomBinding();
            }

            if (configurationElement is BasicHttpBindingElement)
            {
                return new BasicHttpBinding();
            }

            if (configurationElement is NetMsmqBindingElement)
            {
                return new NetMsmqBinding();
            }

            if (configurationElement is NetNamedPipeBindingElement)
            {
                return new NetNamedPipeBinding();
            }

            if (configurationElement is NetTcpBindingElement)
            {
                return new NetTcpBinding();
            }

            if (configurationElement is WSDualHttpBindingElement)
            {
                return new WSDualHttpBinding();
            }

            if (configurationElement is WSHttpBindingElement)
            {
                return new WSHttpBinding();
            }

            if (configurationElement is WSFederationHttpBindingElement)
            {
                return new WSFederationHttpBinding();
            }

            return null;
        }

        /// <summary>
        /// Make absolute path from root path located in a file string
        /// </summary>
        /// <param name="configurationFileName">File with configurtion contract</param>
        /// <returns>return absolute path</returns>
        private static ExeConfigurationFileMap MakeExecuteApplicationAbsolutePath(string configurationFileName)
        {
            // For example, with the assembly in a folder named App and configurationFileName
            // "cip.config", the map points to App\cip.config. A rooted configurationFileName is
            // used as-is, because Path.Combine returns the second path when it is rooted.
            string rootPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), configurationFileName);
            return new ExeConfigurationFileMap { ExeConfigFilename = rootPath };
        }
    }
}
