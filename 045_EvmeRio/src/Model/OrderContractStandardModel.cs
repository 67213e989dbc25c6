/*
 * Serializable flat order-contract record that does not derive from BaseModel. Its lower-case
 * property names become the XML element names, and its numeric fields are nullable.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio.Model
{
    [Serializable]    
    public class OrderContractStandardModel
    {        
        public int? id { get; set; }        
        public string name { get; set; }     
        public string systemstatus { get; set; }        
        public string description { get; set; }       
        public int? maincustomerno { get; set; }        
        public int? caseworker { get; set; }           
    }
}
