/*
 * Plain data holders: a StreamService pairs a name and a type string with a list of RtmpUrl
 * entries, and each entry holds a location and an rtmp string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ionic.Zip;
using System.Xml.XPath;

namespace SolnoVo.Classes
{
	class RtmpUrl {
		public string Location;
		public string Rtmp;
		public RtmpUrl(string location, string rtmp) {
			this.Location = location;
			this.Rtmp = rtmp;
		}
	}

	class StreamService {
		public string Name;
		public string Type;
		public List<RtmpUrl> Urls;
		public StreamService(string name, string type, List<RtmpUrl> urls) {
			this.Name = name;
			this.Type = type;
			this.Urls = urls;
		}
	}
}
