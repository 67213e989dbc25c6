/*
 * Serializable customer key and name; OrderBaseModel nests it as its Customer property.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio.Model
{
    [Serializable]
    public class CustomerBaseModel : BaseModel
    {
        public int CustomerId { get; set; }

        public string CustomerName { get; set; }
    }
}
