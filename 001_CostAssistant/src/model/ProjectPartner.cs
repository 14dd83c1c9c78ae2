/*
 * An internal holder that pairs a name with nullable cost and payment amounts.
 */
namespace costassistant.model
{
    class ProjectPartner
    {
        public ProjectPartner() {
            // This explicit null matches the default for double?, so a new partner reads as having
            // no value rather than zero.
            this.partnerCost = null;
            this.partnerPayment = null;
        }

        private string _partnerName;
        private double? _partnerCost;
        private double? _partnerPayment;

        public string partnerName { get { return _partnerName; } set { _partnerName = value; } }
        public double? partnerCost { get { return _partnerCost; } set { _partnerCost = value; } }
        public double? partnerPayment { get { return _partnerPayment; } set { _partnerPayment = value; } }
    }     
}
