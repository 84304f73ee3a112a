/*
 * Lets WCF configuration files name FibMessageBehavior as an endpoint behavior. Each
 * CreateBehavior call returns a new instance of the type that BehaviorType reports.
 */
using System;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Data
{
    public class FibMessageBehaviorExtension : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get 
            { 
                return typeof(FibMessageBehavior); 
            }
        }

        protected override object CreateBehavior()
        {
            return new FibMessageBehavior();
        }
    }
}
