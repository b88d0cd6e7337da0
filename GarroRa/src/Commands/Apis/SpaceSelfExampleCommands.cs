/*
 * Request and result carriers for shared examples on the web service. They list a template node's
 * examples, add one from a table info id and get it back, and delete one by id. The MbExample
 * namespace declares nothing.
 */
using System.Collections.Generic;
using GarroRa.Models;

// The web service's shared examples.
namespace GarroRa.Commands.Apis.SpaceSelfExample
{
    public class GetSpaceSelfExampleListCommand
    {
        public long MbNodeId { get; set; }

        public List<SpaceSelfExampleModel> ReturnExamples { get; set; }
    }

    public class AddSpaceSelfExampleCommand
    {
        public long InfoId { get; set; }

        public SpaceSelfExampleModel ReturnExample { get; set; }
    }

    public class DeleteSpaceSelfExampleCommand
    {
        public long ExampleId { get; set; }
    }
}

namespace GarroRa.Commands.Apis.MbExample
{
}
