/*
 * Serializable order with a nullable ID and a name, whose Customer is serialized as a nested child
 * element.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio.Model
{
    [Serializable]
    public class OrderBaseModel : BaseModel
    {
        public int? OrderId { get; set; }

        public string Name { get; set; }

        public CustomerBaseModel Customer { get; set; }
    }
}
